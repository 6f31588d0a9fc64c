using norraVio.Utility;
using rIoTUi.Wizard;
using rIoTShared;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    /// <summary>
    /// Main page in the add/edit device wizard which sets an iomt device with a name and description.
    /// </summary>
    public partial class AddOrEditDeviceMainPage : WizardPage
    {
        /// <summary>
        /// The device category that the device being added or edited belongs to.
        /// </summary>
        private DeviceCategory deviceCategory;
        /// <summary>
        /// The device being edited, if this is a device edit operation.
        /// </summary>
        private Device deviceToEdit;
        /// <summary>
        /// The edited device's name when the wizard opened; Save renames the device in place.
        /// </summary>
        private string originalDeviceName;
        /// <summary>
        /// Default placeholder text of the device name text box.
        /// </summary>
        private const string c_deviceNamePlaceholder = "Name your device..";
        /// <summary>
        /// Default placeholder text of the device description text box.
        /// </summary>
        private const string c_deviceDescriptionPlaceholder = "Describe your device..";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_deviceCategory">The device category that the device being added or edited belongs to.</param>
        /// <param name="_deviceToEdit">The device being edited, if this is a device edit operation.</param>
        public AddOrEditDeviceMainPage(DeviceCategory _deviceCategory, Device _deviceToEdit = null)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;                       // Dock to the parent control.

            deviceCategory = _deviceCategory;                   // Store params.
            deviceToEdit = _deviceToEdit;
            originalDeviceName = _deviceToEdit?.Name;

            string dependents;
            // The dependency check runs only in edit mode. The warning shows while the page is
            // being built, before it is displayed.
            if (deviceToEdit != null && DependencyChecker.DeviceDependencyExists(deviceToEdit, out dependents))     // Check if there are any dependent mapped operations that use this device.
            {
                // With the box disabled, Save writes the unchanged name back, so dependents that
                // refer to the device by name stay valid.
                deviceNameTextBox.Enabled = false;      // We need to disable editing the name since all dependencies use the name when specifying the device.
                MessageBox.Show(this, "Unable to edit the name attribute due to mapped dependencies existing: " + dependents, "Cannot Edit Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.ToolTip = "All devices must first have a name set, and optionally, a description.";   // Tool tip to display for this wizard page.
        }

        /// <summary>
        /// Loads the wizard page and associated properties.
        /// </summary>
        public override void LoadPage()
        {
            // In edit mode the name is always taken from the device, and the description falls
            // back to the gray placeholder when it is null or empty.
            if(deviceToEdit != null)        // Populate UI items.
            {
                deviceNameTextBox.Text = deviceToEdit.Name;
                if (!string.IsNullOrEmpty(deviceToEdit.Description))       // If the device already has a description then set it, otherwise load the placeholder.
                {
                    deviceDescriptionTextBox.Text = deviceToEdit.Description;
                }
                else
                {
                    deviceDescriptionTextBox.Text = c_deviceDescriptionPlaceholder;        // Setup placeholder text.
                    deviceDescriptionTextBox.ForeColor = Color.Gray;
                }
            }
            else
            {
                // In add mode the placeholder is only set when the box is empty, so text already
                // typed is kept if the page loads again.
                if (string.IsNullOrEmpty(deviceNameTextBox.Text))
                {
                    deviceNameTextBox.Text = c_deviceNamePlaceholder;        // Setup placeholder text.
                    deviceNameTextBox.ForeColor = Color.Gray;
                }
                if (string.IsNullOrEmpty(deviceDescriptionTextBox.Text))
                {
                    deviceDescriptionTextBox.Text = c_deviceDescriptionPlaceholder;        // Setup placeholder text.
                    deviceDescriptionTextBox.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// This function is invoked before proceeding to the next wizard page and validates the controls in this wizard page.
        /// </summary>
        /// <returns>A boolean value indicating whether or not to proceed to the next page.</returns>
        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;      // Reset warnings.

            // The placeholder text counts as no name, so a name typed exactly as the placeholder
            // is rejected. A name made only of spaces passes.
            if(deviceNameTextBox.Text == c_deviceNamePlaceholder ||         // Confirm the device has a name.
                deviceNameTextBox.Text == string.Empty)
            {
                this.ValidationMessage = "Enter a name for the device.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Invoked as the last call before the wizard completes.
        /// </summary>
        /// <returns>A boolean value indicating whether or not the page saved correctly.</returns>
        public override bool Save()
        {
            string name = deviceNameTextBox.Text;                                                           // Get data.
            // A description equal to the placeholder is saved as empty. The same happens to one
            // typed exactly as the placeholder.
            string description = deviceDescriptionTextBox.Text == c_deviceDescriptionPlaceholder ? string.Empty : deviceDescriptionTextBox.Text;

            if(deviceToEdit != null)        // Editing an existing device.
            {
                // The name from when the page was built, so a second Save after going back still
                // passes the old name to later steps of the wizard.
                DeviceProps.NameBeforeEdit = originalDeviceName;
                deviceToEdit.Name = name;
                deviceToEdit.Description = description;
                // The existing device is changed in place, and DeviceProps.Device points to that
                // same object. Later pages therefore write their attributes onto the device being
                // edited.
                DeviceProps.Device = deviceToEdit;
            }
            else       // Adding a new device.
            {
                // Create the device.
                DeviceProps.Device = new Device(name, description, new ConcurrentDictionary<string, object>(), deviceCategory);

                // Built-in streams are only added to new devices, and editing never adds them.
                // Scripting and simulation categories get no comm status stream even though they
                // may be client categories.
                if (deviceCategory.IsClient && deviceCategory != DeviceCategories.Scripting && deviceCategory != DeviceCategories.Simulation)
                {
                    DeviceProps.Device.Streams["__commStatus"] = new DeviceStream("__commStatus", DeviceProps.Device, StreamType.System);     // Add the build in comm status stream on client endpoints, with an empty conf that doesn't process telemetry as it stands.
                }
                // A DNP3 client gets both counters as well as the comm status stream from the
                // check above when its category is a client.
                if(deviceCategory == rIoTShared.Generic.InternalGenericDeviceCategories.Dnp3Client.Category)
                {
                    DeviceProps.Device.Streams["__rxCounter"] = new DeviceStream("__rxCounter", DeviceProps.Device, StreamType.SystemCalculated);      // Add build in counter streams.
                    DeviceProps.Device.Streams["__txCounter"] = new DeviceStream("__txCounter", DeviceProps.Device, StreamType.SystemCalculated);
                }
            }

            return true;
        }

        /// <summary>
        /// Event handler for the check when entering the device name text box to clear any placeholder text.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event data.</param>
        private void deviceNameTextBox_Enter(object sender, EventArgs e)
        {
            // The placeholder is recognised by its text, not its color.
            if (deviceNameTextBox.Text == c_deviceNamePlaceholder)      // Check if the placeholder text is loaded.
            {
                deviceNameTextBox.Text = string.Empty;                  // Clear the text.
                // The color is reset to black, not to the box's original ForeColor.
                deviceNameTextBox.ForeColor = Color.Black;              // Reset the forecolor to default.
            }
        }

        /// <summary>
        /// Event handler for the check when leaving the device name text box to clear any placeholder text.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event data.</param>
        private void deviceNameTextBox_Leave(object sender, EventArgs e)
        {
            // Only an exactly empty box gets the placeholder back; text made only of spaces stays.
            if (deviceNameTextBox.Text == string.Empty)      // If the textbox was left empty, load the placeholder text.
            {
                deviceNameTextBox.Text = c_deviceNamePlaceholder;
                deviceNameTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Event handler for the check when entering the device description text box to clear any placeholder text.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event data.</param>
        private void deviceDescriptionTextBox_Enter(object sender, EventArgs e)
        {
            if (deviceDescriptionTextBox.Text == c_deviceDescriptionPlaceholder)      // Check if the placeholder text is loaded.
            {
                deviceDescriptionTextBox.Text = string.Empty;                   // Clear the text.
                deviceDescriptionTextBox.ForeColor = Color.Black;               // Reset the forecolor to default.
            }
        }

        /// <summary>
        /// Event handler for the check when leaving the device description text box to load any placeholder text.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event data.</param>
        private void deviceDescriptionTextBox_Leave(object sender, EventArgs e)
        {
            if (deviceDescriptionTextBox.Text == string.Empty)      // If the textbox was left empty, load the placeholder text.
            {
                deviceDescriptionTextBox.Text = c_deviceDescriptionPlaceholder;
                deviceDescriptionTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
