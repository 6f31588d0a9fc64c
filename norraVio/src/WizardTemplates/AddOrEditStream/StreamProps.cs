using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditStream
{
    /// <summary>
    /// Store visiblity wide properties used within the AddOrEditStream wizard pages
    /// </summary>
    public static class StreamProps
    {
        #region Properties

        /// <summary>
        /// These static fields are shared by all pages and keep their values across wizard runs
        /// until ClearAllProps is called.
        /// </summary>
        public static string NameBeforeEdit;
        public static Device ParentDevice;
        public static DeviceStream Stream;

        #endregion

        /// <summary>
        /// Function to clear all public veriables
        /// </summary>
        public static void ClearAllProps()
        {
            NameBeforeEdit = null;
            ParentDevice = null;
            Stream = null;
        }
    }
}
