using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditScript
{
    /// <summary>
    /// Static, so values are shared by every wizard run and last until ClearAllProps is called.
    /// </summary>
    public static class ScriptProps
    {
        // The name of the script before edit, used to replace the task which is saved in the task's stack
        public static string NameBeforeEdit;

        // The name of the script
        public static string Name;

        // The execution interval of the script
        public static int ExecutionInterval;

        // The script which will be created or edited
        public static rIoTScript Script;

        /// <summary>
        /// Initialise properties to null
        /// </summary>
        public static void ClearAllProps()
        {
            // ExecutionInterval is not reset here; page 1 Save overwrites it.
            NameBeforeEdit = null;
            Name = null;
            Script = null;
        }
    }
}
