using norraVio.Utility;
using rIoTUi.Wizard;
using rIoTShared;
using static rIoTShared.ServerDeviceAttributes;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    /// <summary>
    /// Page one in the add/edit ATT M2X server device wizard which selects the protocol.
    /// </summary>
    public partial class AddOrEditAttM2xDevicePage1 : WizardPage
    {
        /// <summary>
        /// The device being edited, if this is a device edit operation.
        /// </summary>
        private Device deviceToEdit;

        /// <summary>
        /// Consructor.
        /// </summary>
        /// <param name="_deviceToEdit">The device being edited, if this is a device edit operation.</param>
        public AddOrEditAttM2xDevicePage1(Device _deviceToEdit = null)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;                       // Dock to the parent control.

            deviceToEdit = _deviceToEdit;                       // Store parameters.

            this.ToolTip = "Select the protocol type to use for this ATT M2X device.";   // Tool tip to display for this wizard page.
        }

        /// <summary>
        /// Loads the wizard page and associated properties.
        /// </summary>
        public override void LoadPage()
        {
            // In add mode nothing is set here, so the designer default of HTTP stays checked.
            if(deviceToEdit != null)
            {
                bool useHttp;
                AttM2x.GetUseHttp(deviceToEdit, out useHttp);
                if(useHttp)
                {
                    httpRadioButton.Checked = true;
                }
                else
                {
                    mqttRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// This function is invoked before proceeding to the next wizard page and validates the controls in this wizard page.
        /// </summary>
        /// <returns>A boolean value indicating whether or not to proceed to the next page.</returns>
        public override bool ControlsCompleted()
        {
            // No check is needed: the two radio buttons share one container, and HTTP starts
            // checked, so exactly one is always selected.
            this.ValidationMessage = string.Empty;                      // Clear any validation message.
            return true;                                                // Heading to the next page.
        }

        /// <summary>
        /// Invoked as the last call before the wizard completes.
        /// </summary>
        /// <returns>A boolean value indicating whether or not the page saved correctly.</returns>
        public override bool Save()
        {
            // Store the generic device attribute.
            bool useHttp = httpRadioButton.Checked;
            // DeviceProps.Device must already be set by the main page's Save. The value is stored
            // as a boxed bool, and MQTT is stored as false.
            DeviceProps.Device.DeviceAttributes["usehttp"] = useHttp;
            return true;        // Return success.
        }       
    }
}
