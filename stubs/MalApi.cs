// Stand-in for IPETRONIK IPEmotion's MAL API: the types that the PLIN plug-in uses, no more.
// IPEmotion is the host program and no registry serves its assemblies.
using System.Collections.Generic;
using IPETRONIK.Shared.Types;

namespace IPETRONIK.Shared.Types
{
    /// <summary>
    /// Data direction of a channel.
    /// </summary>
    public enum DataDirection
    {
        None,
        Receive,
        Transmit
    }
}

namespace IPETRONIK.IPEmotion.Acquisition.MalApi
{
    /// <summary>
    /// A node of the host's configuration tree.
    /// </summary>
    public interface IMalNode
    {
        /// <summary>
        /// Get the parent node, null for the root.
        /// </summary>
        IMalNode ParentMalNode { get; }

        /// <summary>
        /// Get every channel below this node.
        /// </summary>
        List<IMalChannel> GetChannelList();

        /// <summary>
        /// Get the value of a parameter.
        /// </summary>
        object GetParameter(string name);

        /// <summary>
        /// Set the value of a parameter.
        /// </summary>
        void SetParameter(string name, object value);

        /// <summary>
        /// Add a status information that the host shows to the user.
        /// </summary>
        void AddStatusInformation(string information);
    }

    /// <summary>
    /// A channel (signal) of the host's configuration tree.
    /// </summary>
    public interface IMalChannel
    {
        /// <summary>
        /// Get/set the data direction.
        /// </summary>
        DataDirection DataDirection { get; set; }

        /// <summary>
        /// Get the data size.
        /// </summary>
        int DataSize { get; }
    }

    /// <summary>
    /// An extension that the host attaches to a node.
    /// </summary>
    public interface IMalNodeExtension
    {
        /// <summary>
        /// Is called after the user added the node.
        /// </summary>
        void InitAfterUserCreate();

        /// <summary>
        /// Is called after a stored configuration was loaded.
        /// </summary>
        void InitAfterLoad();

        /// <summary>
        /// Is called before the user deletes the node.
        /// </summary>
        void CleanupBeforeUserDelete();

        /// <summary>
        /// Get/set the node of this extension.
        /// </summary>
        IMalNode MalNode { get; set; }
    }

    /// <summary>
    /// A configuration extension: the host calls its hooks around its hardware and acquisition operations.
    /// </summary>
    public interface IMalConfigurationExtensionV2 : IMalNodeExtension
    {
        void PreDetectHardware();
        void PostDetectHardware();
        void PreInitHardware();
        void PostInitHardware();
        void PreResetHardware();
        void PostResetHardware();
        void PreSyncHardware();
        void PostSyncHardware();
        void PreStartAcquisition();
        void PostStartAcquisition();
        void PreStopAcquisition();
        void PostStopAcquisition();
    }
}
