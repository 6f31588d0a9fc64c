using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    /// <summary>
    /// Static class containing properties used throughout the add/edit device wizard.
    /// </summary>
    public static class DeviceProps
    {
        /// <summary>
        /// The name of the device before it was edited, if this is a device edit operation.
        /// </summary>
        public static string NameBeforeEdit;
        /// <summary>
        /// The device being added or edited.
        /// </summary>
        public static Device Device;

        /// <summary>
        /// Clears all wizard properties.
        /// </summary>
        public static void ClearAllProps()
        {
            // Both fields are static and outlive a wizard run. After clearing, Device stays null
            // until the main page's Save runs, so pages that write attributes must save after it.
            NameBeforeEdit = null;
            Device = null;
        }
    }
}
