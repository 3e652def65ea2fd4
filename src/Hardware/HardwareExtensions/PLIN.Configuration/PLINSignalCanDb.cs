using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN.Configuration.Properties;

namespace PLIN
{
    /// <summary>
    /// IMalNodeExtension
    /// Is the implementation of the PLIN Signal node of CAN-DB.
    /// </summary>
    public class PLINSignalCanDb : IMalNodeExtension
    {
        /// <summary>
        /// IMalNodeExtension member variable.
        /// </summary>
        private IMalNode malNode;

        #region IMalNodeExtension

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterUserCreate()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterLoad()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void CleanupBeforeUserDelete()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// Get/set this module's MAL node.
        /// </summary>
        public IMalNode MalNode
        {
            // Returns the assigned node; DirectionChanged walks up from it, so it must be set
            // first.
            get { return this.malNode; }
            // Stores the reference without validation; no other state changes on assignment.
            set { this.malNode = value; }
        }
        #endregion

        #region Setter

        /// <summary>
        /// Is called after a new data direction has been specified.
        /// If so, adapt the connector node.
        /// </summary>
        /// <param name="newDirection"></param>
        public void DirectionChanged(DataDirection newDirection)
        {
            // setting direction to receive doesn't change the connector mode
            if (newDirection == DataDirection.Receive)
                return;

            // Walks exactly six parent levels up to reach the connector, which ties this to the
            // fixed node tree depth. If any level returns null, the next access throws
            // NullReferenceException.
            IMalNode connectorNode = malNode.ParentMalNode.ParentMalNode.ParentMalNode.ParentMalNode.ParentMalNode.ParentMalNode;
            // only change connector mode if currently set for LIN Master
            var mode = (ushort)connectorNode.GetParameter("mode");
            // Mode 2 is LIN Master, the same value PLINConnector.ModeChanged treats as LIN mode.
            // The unboxing cast above requires the stored parameter to be a boxed ushort.
            if (mode != 2)
                return;

            // switch to LIN Slave
            mode = 1;

            // The mode is kept as a ushort, so the stored type matches what the cast above reads
            // back.
            connectorNode.SetParameter("mode", mode);
            // The status note goes on the connector node, not on this signal.
            connectorNode.AddStatusInformation(Resources.MODE_ADAPTED);
        }
        #endregion
    }
}
