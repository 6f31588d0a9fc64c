using norraVio.Utility;
using rIoTUi.Wizard;
using rIoTShared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    /// <summary>
    /// Page one in the add/edit generic device wizard which selects the device configuration file.
    /// </summary>
    public partial class AddOrEditGenericDevicePage1 : WizardPage
    {
        /// <summary>
        /// The device being edited, if this is a device edit operation.
        /// </summary>
        private Device deviceToEdit;
        /// <summary>
        /// A string that message when no config file has been selected.
        /// </summary>
        string noConfigurationFileSelected = "No configuration file selected yet";

        /// <summary>
        /// Consructor.
        /// </summary>
        /// <param name="_deviceToEdit">The device being edited, if this is a device edit operation.</param>
        public AddOrEditGenericDevicePage1(Device _deviceToEdit = null)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;                       // Dock to the parent control.

            deviceToEdit = _deviceToEdit;                       // Store parameters.

            this.ToolTip = "Select the configuration file to use with this generic device definition.";   // Tool tip to display for this wizard page.
        }

        /// <summary>
        /// Loads the wizard page and associated properties.
        /// </summary>
        public override void LoadPage()
        {
            if(deviceToEdit != null)        // Populate UI items.
            {
                // The attribute holds only a file name. The full path is rebuilt against the
                // project's generic device config directory, and that file may no longer exist.
                if (!string.IsNullOrEmpty(deviceToEdit.GetDeviceAttribute("configFileName")))      // Setup the file path that should exist.
                {
                    configFilePathLabel.Text = Path.Combine(ProjectConfig.GRef.GenericDeviceConfigsDirectory, deviceToEdit.GetDeviceAttribute("configFileName"));
                }
                else
                {
                    configFilePathLabel.Text = noConfigurationFileSelected;
                }
            }
            else
            {
                configFilePathLabel.Text = noConfigurationFileSelected;
            }
        }

        /// <summary>
        /// This function is invoked before proceeding to the next wizard page and validates the controls in this wizard page.
        /// </summary>
        /// <returns>A boolean value indicating whether or not to proceed to the next page.</returns>
        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;                      // Clear any validation message.

            // The placeholder text is not a file, so it counts as no selection. A stored name
            // whose file is missing also triggers the prompt.
            if(File.Exists(configFilePathLabel.Text) == false)      // Check that a config file has been selected.
            {
                if(MessageBox.Show("No device configuration file selected, are you sure you wish to continue?", "No Configuration File", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)     // Confirm if the user wants to proceed.
                {
                    // Yes proceeds without a valid file, and Save then decides by the label text
                    // alone.
                    return true;
                }
                else
                {
                    this.ValidationMessage = "Select a configuration file for the generic device to use.";
                    return false;
                }
            }

            return true;            // Heading to the next page.
        }

        /// <summary>
        /// Invoked as the last call before the wizard completes.
        /// </summary>
        /// <returns>A boolean value indicating whether or not the page saved correctly.</returns>
        public override bool Save()
        {
            // This compares against the placeholder, not file existence. So an edit-mode path to a
            // missing file still reaches the copy step.
            if (configFilePathLabel.Text != noConfigurationFileSelected)
            {
                // Copy the selected file into the owned checkout directory where it will always be available regardless of where it was originally selected from.
                string filePath = configFilePathLabel.Text;
                string newFilePath = Path.Combine(ProjectConfig.GRef.GenericDeviceConfigsDirectory, Path.GetFileName(filePath));
                // The copy is skipped when the file already sits in the config directory, which is
                // always true for a path rebuilt by LoadPage. The comparison is an exact string
                // match.
                if (newFilePath != filePath)
                {
                    // Any existing file of the same name in the config directory is replaced,
                    // including one used by another device.
                    File.Copy(filePath, newFilePath, true);     // Allow overwriting silenetly.
                }

                // Store the generic device attribute.
                DeviceProps.Device.DeviceAttributes["configFileName"] = Path.GetFileName(filePath);
            }
            else
            {
                // An empty attribute is what LoadPage reads as no file selected.
                DeviceProps.Device.DeviceAttributes["configFileName"] = string.Empty;
            }

            return true;        // Return success.
        }

        /// <summary>
        /// Event handler for though clicking the button to select a configuration file.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">Event data.</param>
        private void selectConfigFileButton_Click(object sender, EventArgs e)
        {
            // The directory is kept in user settings, so it is remembered across sessions once
            // Save below persists it.
            openFileDialog.InitialDirectory = Properties.Settings.Default.LastRuntimeLibDirectory;      // Set the initial path.
            openFileDialog.Title = "Select Config File";                    // Set the title.
            // The designer sets FileName to the text "openFileDialog", so it is cleared here to
            // keep it from being prefilled.
            openFileDialog.FileName = "";                                   // Init with empty string.
            // The pattern "*" matches every file, with or without an extension.
            openFileDialog.Filter = "All files (*.*)|*";                    // List any filters.

            if(openFileDialog.ShowDialog(this) == DialogResult.OK)          // Select the path.
            {
                configFilePathLabel.Text = openFileDialog.FileName;     // Get the path.
                Properties.Settings.Default.LastRuntimeLibDirectory = Path.GetDirectoryName(openFileDialog.FileName);      // Update the last file directory.
                Properties.Settings.Default.Save();
            }
        }
    }
}
