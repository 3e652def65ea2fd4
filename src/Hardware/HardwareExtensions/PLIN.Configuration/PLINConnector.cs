using System.Collections.Generic;
using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN.Configuration.Properties;

namespace PLIN
{
    /// <summary>
    /// IMalNodeExtension
    /// Is the implementation of the CONNECTOR node.
    /// </summary>
    public class PLINConnector : IMalNodeExtension
    {
        /// <summary>
        /// IMalNodeExtension member variable.
        /// </summary>
        private IMalNode malNode;

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterUserCreate() { }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterLoad() { }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void CleanupBeforeUserDelete() { }

        /// <summary>
        /// IMalNodeExtension
        /// Get/set this module's MAL node.
        /// </summary>
        public IMalNode MalNode
        {
            // Returns the assigned node; ModeChanged dereferences it, so it must be set before a
            // mode change arrives.
            get { return this.malNode; }
            // Stores the reference without validation; no other state changes on assignment.
            set { this.malNode = value; }
        }

        /// <summary>
        /// Is called when the mode of the node has changed.
        /// In LIN mode all channels without a data direction are set to receive.
        /// </summary>
        /// <param name="newMode">new mode value</param>
        public void ModeChanged(ushort newMode)
        {
            // Mode 2 means LIN mode here. PLINSignalCanDb.DirectionChanged tests the same value as
            // LIN Master, so both places must change together.
            int linMode = 2;
            // Any other mode leaves every channel direction as it is, including channels still at
            // None.
            if (newMode != linMode)
                return;

            // determine any usage of DataDirection.None and overwrite with DataDirection.Receive
            List<IMalChannel> channels = malNode.GetChannelList();
            // An empty channel list makes this a no-op.
            foreach (IMalChannel channel in channels)
            {
                // Only None is rewritten; channels with any other direction keep it.
                if (channel.DataDirection == DataDirection.None)
                {
                    // The cast below requires each channel object to also implement IMalNode,
                    // otherwise it throws InvalidCastException. Each adapted channel gets its own
                    // status entry.
                    channel.DataDirection = DataDirection.Receive;
                    ((IMalNode)channel).AddStatusInformation(Resources.DIRECTION_ADAPTED);
                }
            }
        }
    }
}
