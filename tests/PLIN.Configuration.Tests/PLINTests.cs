using System.Resources;
using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using Xunit;

namespace PLIN
{
    /// <summary>
    /// Runs the plug-in's jobs on a node tree laid out as the host does.
    /// </summary>
    public class PLINTests
    {
        /// <summary>
        /// The expected texts come from the plug-in's own resources. GetString uses the current UI
        /// culture, so they match whatever language the plug-in answers in.
        /// </summary>
        private static readonly ResourceManager Resources =
            new ResourceManager("PLIN.Configuration.Properties.Resources", typeof(PLINConnector).Assembly);

        /// <summary>
        /// LIN mode: ModeChanged(2) sets the signals without a data direction to receive and flags them.
        /// </summary>
        [Fact]
        public void LinMasterModeSetsSignalsWithoutDirectionToReceive()
        {
            var (connector, _, signals) = Tree(1, 1, 1);
            // The third signal transmits, which shows that mode 2 leaves a signal with a direction
            // untouched.
            signals[2].DataDirection = DataDirection.Transmit;
            PLINConnector extension = new PLINConnector { MalNode = connector };

            // Mode 1 changes nothing: no status, and the direction stays None.
            extension.ModeChanged(1);
            Assert.All(signals, signal => Assert.Empty(signal.StatusInformation));
            Assert.Equal(DataDirection.None, signals[0].DataDirection);

            extension.ModeChanged(2);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(DataDirection.Receive, signals[i].DataDirection);
                Assert.Equal(new[] { Text("DIRECTION_ADAPTED") }, signals[i].StatusInformation);
            }
            Assert.Equal(DataDirection.Transmit, signals[2].DataDirection);
            Assert.Empty(signals[2].StatusInformation);
        }

        /// <summary>
        /// Transmit under LIN master: DirectionChanged switches the connector to LIN slave and flags it.
        /// </summary>
        [Theory]
        [InlineData(DataDirection.Transmit, (ushort)2, (ushort)1, "MODE_ADAPTED")]
        [InlineData(DataDirection.Receive, (ushort)2, (ushort)2, null)]
        [InlineData(DataDirection.Transmit, (ushort)1, (ushort)1, null)]
        public void TransmitUnderLinMasterSwitchesToLinSlave(DataDirection direction, ushort mode, ushort expectedMode, string status)
        {
            var (connector, _, signals) = Tree(1);
            connector.SetParameter("mode", mode);
            // The direction is stored on the channel before DirectionChanged, as the host does.
            signals[0].DataDirection = direction;

            new PLINSignalCanDb { MalNode = signals[0] }.DirectionChanged(direction);

            Assert.Equal(expectedMode, (ushort)connector.GetParameter("mode"));
            // With no status, the concatenation is empty and matches Text(null).
            Assert.Equal(Text(status), string.Concat(connector.StatusInformation));
        }

        /// <summary>
        /// Transmission mode: the signals' data sizes must fit AUTOSAR2 or AUTOSAR5.
        /// </summary>
        [Theory]
        [InlineData((short)1, new[] { 1, 1, 1, 1 }, null)]
        [InlineData((short)1, new[] { 1, 1, 2 }, "TRANSMISSION_MODE_AUTOSAR2")]
        [InlineData((short)2, new[] { 2, 1, 1, 1 }, null)]
        [InlineData((short)2, new[] { 1, 1, 1, 1, 1 }, "TRANSMISSION_MODE_AUTOSAR5")]
        [InlineData((short)0, new[] { 1, 1, 2 }, null)]
        public void TransmissionModeValidationChecksTheSignalSizes(short mode, int[] sizes, string error)
        {
            var (_, message, _) = Tree(sizes);

            Assert.Equal(Text(error), new PLINlMessageCanDb { MalNode = message }.TransmissionModeValidation(mode));
        }

        /// <summary>
        /// Data ID: it must fit the stored transmission mode.
        /// </summary>
        [Theory]
        [InlineData((short)1, 0x0102030405060708UL, null)]
        [InlineData((short)2, 65535UL, null)]
        [InlineData((short)2, 65536UL, "AUTOSAR5_DATAID")]
        [InlineData((short)2, 0x100000000UL, "AUTOSAR5_DATAID")]
        public void DataIdValidationChecksTheDataIdOfTheMode(short mode, ulong dataId, string error)
        {
            var (_, message, _) = Tree(1);
            message.SetParameter("transmissionMode", mode);

            Assert.Equal(Text(error), new PLINlMessageCanDb { MalNode = message }.DataIdValidation(dataId));
        }

        /// <summary>
        /// Data byte length: from 2 to 8.
        /// </summary>
        [Theory]
        [InlineData((byte)8, null)]
        [InlineData((byte)1, "BYTE_LENGTH_RANGE")]
        [InlineData((byte)9, "BYTE_LENGTH_RANGE")]
        public void DataByteLengthValidationChecksTheRange(byte dataByteLength, string error)
        {
            // No node is attached, so the range check runs without reading the tree.
            Assert.Equal(Text(error), new PLINlMessageCanDb().DataByteLengthValidation(dataByteLength));
        }

        /// <summary>
        /// Lays out system, PCAN-USB Pro, connector (LIN slave), ECU, ECU configuration, LIN protocol,
        /// message list, message and its signals of the given data sizes.
        /// </summary>
        private static (MalNode, MalNode, MalChannel[]) Tree(params int[] sizes)
        {
            // System, PCAN-USB Pro, connector, with the connector in mode 1.
            MalNode connector = new MalNode(new MalNode(new MalNode(null)));
            connector.SetParameter("mode", (ushort)1);
            // ECU, ECU configuration, protocol and message list lie between connector and message,
            // keeping the host's depth.
            MalNode message = new MalNode(new MalNode(new MalNode(new MalNode(new MalNode(connector)))));
            MalChannel[] signals = new MalChannel[sizes.Length];
            for (int i = 0; i < sizes.Length; i++)
            {
                signals[i] = new MalChannel(message, sizes[i]);
            }
            return (connector, message, signals);
        }

        private static string Text(string name)
        {
            // Null stands for "no error" and maps to the empty string that an accepted value
            // gives.
            return name == null ? string.Empty : Resources.GetString(name);
        }
    }
}
