using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN.Configuration.Properties;

namespace PLIN
{
    /// <summary>
    /// IMalNodeExtension
    /// Is the implementation of the PLIN system node.
    /// </summary>
    public class PLINSystem : IMalNodeExtension
    {
        /// <summary>
        /// IMalNodeExtension member variable.
        /// </summary>
        private IMalNode malNode;

        #region IMalNodeExtension implementation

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
            get { return this.malNode; }
            set { this.malNode = value; }
        }

        #endregion
    }
}
