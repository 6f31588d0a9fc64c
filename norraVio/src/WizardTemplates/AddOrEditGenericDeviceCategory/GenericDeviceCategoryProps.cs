using System.Collections.Generic;
using rIoTUi.Wizard;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Generic;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditGenericDeviceCategory
{
    /// <summary>
    /// Static class containing properties used throughout the add/edit generic device category wizard.
    /// </summary>
    public static class GenericDeviceCategoryProps
    {
        /// <summary>
        /// The device category being edited, if this is a device edit operation.
        /// </summary>
        public static DeviceCategory CategoryBeforeEdit;
        /// <summary>
        /// The runtime library that the category in this wizard maps to.
        /// </summary>
        public static string RuntimeLibPath;
        /// <summary>
        /// The runtime config file that the category in this wizard maps to.
        /// </summary>
        public static string RuntimeConfigFilePath;
        /// <summary>
        /// Library path entries for any auxiliary libraries the category in this wizard maps to. This includes
        /// backing interface libraries and 3rd party libraries.
        /// </summary>
        public static List<string> AuxLibPaths;
        /// <summary>
        /// The generic device category.
        /// </summary>
        public static GenericBase GenericDeviceCategory;

        /// <summary>
        /// Clears all wizard properties.
        /// </summary>
        public static void ClearAllProps()
        {
            // The fields are static, so values from an earlier wizard run stay until this is
            // called. Afterwards AuxLibPaths is null, not an empty list, so code that adds to it
            // must create a new list first.
            CategoryBeforeEdit = null;
            RuntimeLibPath = null;
            RuntimeConfigFilePath = null;
            AuxLibPaths = null;
            GenericDeviceCategory = null;
        }
    }
}
