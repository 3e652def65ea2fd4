using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN.Configuration.Properties;

namespace PLIN
{
    /// <summary>
    /// Configuration extension class for the PLIN configuration hardware plug-in that is using a PCAN interface.
    /// </summary>
    public class CPLINConfiguration : IMalConfigurationExtensionV2
    {
        /// <summary>
        /// IMalNodeExtension member variable.
        /// </summary>
        private IMalNode malNode;

        /// <summary>
        /// Initializes any internal data of the MAL module extension assembly required to support user configuration activities.
        /// This means the variable part of the configuration, which could depend on inserted hardware,
        /// could be initialized only at configuration runtime (during hardware insertion) and not when the
        /// module was added in user mode to an empty ipem file.
        /// </summary>
        public void InitAfterUserCreate()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// Initializes any internal data of the MAL module extension assembly required to support user configuration activities.
        /// This happens after a previously stored user configuration was loaded.
        /// </summary>
        public void InitAfterLoad()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// Is called before the user configuration is changed, for example when a module node is deleted.
        /// All internally held information must be cleared so that this MAL module can be entirely removed
        /// from the user configuration.
        /// </summary>
        public void CleanupBeforeUserDelete()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// Get or set this module's MAL node.
        /// </summary>
        public IMalNode MalNode
        {
            // Returns whatever the host last assigned to this configuration extension. The field
            // stays null until the host sets it, and none of the lifecycle or hardware hooks in
            // this class read it. All of those hooks are empty, so this class holds no state
            // besides this node reference.
            get { return malNode; }
            // Stores the reference without a null check, so assigning null is accepted, and a
            // later assignment replaces the node this extension refers to. Nothing else is cleared
            // or re-initialised on assignment, so CleanupBeforeUserDelete has nothing to release.
            set { malNode = value; }
        }

        /// <summary>
        /// IMalConfigExtension
        /// Is called before performing the OR-CP DetectHardware operation.
        /// </summary>
        public void PreDetectHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after performing the OR-CP DetectHardware operation.
        /// </summary>
        public void PostDetectHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called before performing the OR-CP InitHardware operation.
        /// </summary>
        public void PreInitHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after performing the OR-CP InitHardware operation.
        /// </summary>
        public void PostInitHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called before performing the OR-CP ResetHardware operation.
        /// </summary>
        public void PreResetHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after performing the OR-CP ResetHardware operation.
        /// </summary>
        public void PostResetHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called before performing the OR-CP SyncHardware operation.
        /// </summary>
        public void PreSyncHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after performing the OR-CP SyncHardware operation.
        /// </summary>
        public void PostSyncHardware() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called before changes in the used acquisition period segment start to become effective.
        /// </summary>
        public void PreStartAcquisition() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after changes in the used acquisition period segment start to become effective.
        /// </summary>
        public void PostStartAcquisition() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called before changes in the used acquisition period segment end to become effective.
        /// </summary>
        public void PreStopAcquisition() {}

        /// <summary>
        /// IMalConfigExtension
        /// Is called after changes in the used acquisition period segment end to become effective.
        /// </summary>
        public void PostStopAcquisition() {}
    }
}
