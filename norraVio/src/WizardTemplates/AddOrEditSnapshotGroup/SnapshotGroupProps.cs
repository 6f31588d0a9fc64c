using rIoTShared.SnapshotGroups;

namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
    /// <summary>
    /// Static, so values last across wizard steps and across wizard runs until ClearAllProps is
    /// called.
    /// </summary>
    public static class SnapshotGroupProps
    {
        // The name of the snapshot group before edit, used to replace task which is saved in the task's stack
        public static string NameBeforeEdit;

        // The snapshot group which will be created or edited
        public static SnapshotGroup SnapshotGroup;

        /// <summary>
        /// Initialise properties to null
        /// </summary>
        public static void ClearAllProps()
        {
            NameBeforeEdit = null;
            SnapshotGroup = null;
        }
    }
}
