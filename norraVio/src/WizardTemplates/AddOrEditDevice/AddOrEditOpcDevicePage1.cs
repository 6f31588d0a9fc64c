/*
 * Lets the user enter an OPC server name in one text box and stores it in
 * DeviceProps.Device.DeviceAttributes under "opcServerName". LoadPage fills the box from the
 * device being edited, from a value saved on an earlier visit, or with a gray placeholder. The
 * Enter and Leave handlers swap that placeholder in and out, ControlsCompleted rejects it, and
 * Save copies the text into the attributes.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing;
using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    public partial class AddOrEditOpcDevicePage1 : rIoTUi.Wizard.WizardPage
    {
        Device deviceToEdit;

        #region Placeholders
        const string c_opcServerNamePlaceholder = "Enter the OPC server name..";
        #endregion

        public AddOrEditOpcDevicePage1(Device _deviceToEdit = null)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            deviceToEdit = _deviceToEdit;

            ToolTip = "Set the server name to match the local OPC server's respective value.";
        }

        public override void LoadPage()
        {           
            // An edited device is expected to already have an "opcServerName" attribute, because
            // it is read here without a ContainsKey check.
            if (deviceToEdit != null)
                opcServerNameTextBox.Text = deviceToEdit.DeviceAttributes["opcServerName"].ToString();
            else
            {
                if (DeviceProps.Device.DeviceAttributes.ContainsKey("opcServerName")) // In event have user navigate back and forth between pages 1 and 2
                    opcServerNameTextBox.Text = DeviceProps.Device.DeviceAttributes["opcServerName"].ToString();
                else
                {
                    opcServerNameTextBox.Text = c_opcServerNamePlaceholder;
                    opcServerNameTextBox.ForeColor = Color.Gray;
                }
            }
        }

        public override bool ControlsCompleted()
        {
            // The message is cleared first so that a passing check leaves no old text behind. Only
            // the exact placeholder or an empty box fails, so a name made only of spaces passes.
            ValidationMessage = string.Empty;

            // Check for missing/invalid configs
            if (opcServerNameTextBox.Text == c_opcServerNamePlaceholder || opcServerNameTextBox.Text == string.Empty)
            {
                ValidationMessage = "Enter the OPC server name.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            string opcServerName = opcServerNameTextBox.Text;
            // Saving again overwrites the earlier value, so going back and forth keeps only the
            // latest name.
            DeviceProps.Device.DeviceAttributes["opcServerName"] = opcServerName;

            return true;
        }

        #region EventHandlers
        private void opcServerNameTextBox_Enter(object sender, EventArgs e)
        {
            if (opcServerNameTextBox.Text == c_opcServerNamePlaceholder)
            {
                opcServerNameTextBox.Text = string.Empty;
                opcServerNameTextBox.ForeColor = Color.Black;
            }
        }

        private void opcServerNameTextBox_Leave(object sender, EventArgs e)
        {
            // Putting the placeholder back in an empty box keeps the gray hint visible, and
            // ControlsCompleted then rejects the box.
            if (opcServerNameTextBox.Text == string.Empty)
            {
                opcServerNameTextBox.Text = c_opcServerNamePlaceholder;
                opcServerNameTextBox.ForeColor = Color.Gray;
            }
        }
        #endregion
    }
}
