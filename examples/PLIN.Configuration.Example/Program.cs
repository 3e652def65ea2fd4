// Plays IPEmotion's part: lays out the PLIN node tree, attaches the plug-in's extensions and plays the user's edits.
using System;
using System.Collections.Generic;
using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN;

// the node tree, each node made with its parent
MalNode system = new MalNode(null);
MalNode pcanUsbPro = new MalNode(system);
MalNode connector = new MalNode(pcanUsbPro);
// Mode 1 is LIN slave, the mode the tests' tree also starts from, so no signal is adapted while
// the extensions are attached.
connector.SetParameter("mode", (ushort)1);
MalNode ecu = new MalNode(connector);
MalNode ecuConfiguration = new MalNode(ecu);
MalNode protocol = new MalNode(ecuConfiguration);
MalNode messageList = new MalNode(protocol);
MalNode message = new MalNode(messageList);
message.SetParameter("transmissionMode", (short)0);
// Data sizes 2, 1, 1 and 1. Every direction stays None except signal 3, which already transmits,
// so the mode change below has both kinds of signal to act on.
MalChannel[] signals = { new MalChannel(message, 2), new MalChannel(message, 1), new MalChannel(message, 1), new MalChannel(message, 1) };
signals[3].DataDirection = DataDirection.Transmit;

// the extensions, each given its node
CPLINConfiguration configuration = new CPLINConfiguration { MalNode = system };
PLINConnector connectorExtension = new PLINConnector { MalNode = connector };
PLINlMessageCanDb messageExtension = new PLINlMessageCanDb { MalNode = message };
PLINSignalCanDb[] signalExtensions = new PLINSignalCanDb[signals.Length];
for (int i = 0; i < signals.Length; i++)
{
    signalExtensions[i] = new PLINSignalCanDb { MalNode = signals[i] };
}
// The configuration extension goes in last, after every node extension, so its InitAfterUserCreate
// runs last.
List<IMalNodeExtension> extensions = new List<IMalNodeExtension>
{
    new PLINSystem { MalNode = system }, new PCanUsbPro { MalNode = pcanUsbPro }, connectorExtension,
    new PLINEcu { MalNode = ecu }, new PLINEcuConfiguration { MalNode = ecuConfiguration },
    new PLINProtocolLin { MalNode = protocol }, new PLINMessageListCanDb { MalNode = messageList }, messageExtension
};
extensions.AddRange(signalExtensions);
extensions.Add(configuration);
foreach (IMalNodeExtension extension in extensions)
{
    extension.InitAfterUserCreate();
}
// Each Pre/Post pair surrounds a host operation. None runs in between here, so this only checks
// that the hooks can be called in this order.
configuration.PreDetectHardware();
configuration.PostDetectHardware();
configuration.PreInitHardware();
configuration.PostInitHardware();
configuration.PreResetHardware();
configuration.PostResetHardware();
configuration.PreSyncHardware();
configuration.PostSyncHardware();
configuration.PreStartAcquisition();
configuration.PostStartAcquisition();
configuration.PreStopAcquisition();
configuration.PostStopAcquisition();
Console.WriteLine($"attached {extensions.Count} extensions, hardware and acquisition hooks run");

// the user sets the connector to LIN master
connector.SetParameter("mode", (ushort)2);
// The parameter is stored first and the extension is told afterwards. Per the tests, signals 0 to
// 2 (None) become Receive and are flagged, while signal 3 stays Transmit.
connectorExtension.ModeChanged(2);
Console.WriteLine("connector mode 2 (LIN master):");
for (int i = 0; i < signals.Length; i++)
{
    Console.WriteLine($"  signal {i}: {signals[i].DataDirection} {string.Join(" ", signals[i].StatusInformation)}");
}

// the user sets a receiving signal to transmit
signals[1].DataDirection = DataDirection.Transmit;
// Per the tests, a transmitting signal under LIN master sets the connector back to mode 1 and
// flags the connector.
signalExtensions[1].DirectionChanged(DataDirection.Transmit);
Console.WriteLine($"signal 1 to Transmit: connector mode {connector.GetParameter("mode")} {string.Join(" ", connector.StatusInformation)}");

// the user edits the message: validated before it is stored, notified after
if (Print("transmission mode 1 (AUTOSAR2)", messageExtension.TransmissionModeValidation((short)1)))
{
    // The value is stored only when validation returns an empty string. Per the tests, sizes 2, 1,
    // 1, 1 pass mode 2, and mode 2 is then the stored mode that the data ID check reads.
    message.SetParameter("transmissionMode", (short)1);
}
if (Print("transmission mode 2 (AUTOSAR5)", messageExtension.TransmissionModeValidation((short)2)))
{
    message.SetParameter("transmissionMode", (short)2);
}
foreach (int dataId in new[] { 65535, 70000 })
{
    // 65535 is accepted under mode 2 in the tests, and 65536 is rejected there.
    if (Print($"data ID {dataId}", messageExtension.DataIdValidation(dataId)))
    {
        message.SetParameter("dataId", dataId);
    }
}
foreach (byte dataByteLength in new byte[] { 8, 1 })
{
    // Per the tests, the length must be 2 to 8, so 8 is stored and notified and 1 is only printed.
    if (Print($"data byte length {dataByteLength}", messageExtension.DataByteLengthValidation(dataByteLength)))
    {
        message.SetParameter("dataByteLength", dataByteLength);
        messageExtension.DataByteLengthNotify(dataByteLength);
    }
}
if (Print("CRC offset 0", messageExtension.CrcOffsetValidation((byte)0)))
{
    message.SetParameter("crcOffset", (byte)0);
    messageExtension.CrcOffsetNotify((byte)0);
}
if (Print("counter offset 1", messageExtension.CounterOffsetValidation((byte)1)))
{
    message.SetParameter("counterOffset", (byte)1);
    messageExtension.CounterOffsetNotify((byte)1);
}

// prints what the validation gave back and tells whether the value is accepted
static bool Print(string edit, string result)
{
    // An empty result means no error. Any other text is the message to show, and that value is
    // then not stored.
    Console.WriteLine($"{edit}: {(result.Length == 0 ? "accepted" : result)}");
    return result.Length == 0;
}
