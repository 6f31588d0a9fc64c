/*
 * Wizard page that collects a REST endpoint and bearer token for a cloud data source and writes
 * them into the device's attribute table. LoadPage fills the two text boxes from the device being
 * edited or, when adding, shows gray placeholder text. ControlsCompleted checks both values, and
 * Save converts and stores them, so Save relies on ControlsCompleted having passed. Focus handlers
 * clear a placeholder when a box is entered and restore it when the box is left empty.
 */
using rIoTShared;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable IDE1006 // Naming Styles

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    public partial class AddOrEditWonderwareOnlineInSightDevicePage1 : WizardPage
    {
        /// <summary>
        /// Null means a new device is being added; otherwise its attributes prefill the page.
        /// </summary>
        private Device deviceToEdit;

        private const string c_endpointPlaceholder = "Enter the endpoint the data source is located at..";
        private const string c_bearerTokenPlaceholder = "Enter the bearer token for authentication..";

        public AddOrEditWonderwareOnlineInSightDevicePage1(
            Device _deviceToEdit = null)
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;

            this.deviceToEdit = _deviceToEdit;

            this.ToolTip = "The above properties are connected to their respective components on Wonderware Online InSight. \nAfter creating a data source, click \"Add/Upload Data\", and then click the \"REST Endpoint\" tab, the endpoint and bearer token.";
        }

        public override void LoadPage()
        {
            if (this.deviceToEdit != null)
            {
                // Save stores the endpoint as a Uri, so ToString turns it back into text for
                // editing.
                this.endpointTextBox.Text = this.deviceToEdit.DeviceAttributes["endpoint"].ToString();
                this.bearerTokenTextBox.Text = this.deviceToEdit.DeviceAttributes["apiKey"].ToString();
            }
            else
            {
                // Only empty boxes get the placeholder, so text from an earlier visit to the page
                // survives a reload.
                if (string.IsNullOrEmpty(this.endpointTextBox.Text))
                {
                    this.endpointTextBox.Text = c_endpointPlaceholder;
                    this.endpointTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(this.bearerTokenTextBox.Text))
                {
                    this.bearerTokenTextBox.Text = c_bearerTokenPlaceholder;
                    this.bearerTokenTextBox.ForeColor = Color.Gray;
                }
            }
        }

        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;

            // The empty test runs first, then the placeholder is rejected. IsWellFormedUriString
            // with UriKind.Absolute requires a scheme, so a bare host and path without one fails.
            if (string.IsNullOrEmpty(this.endpointTextBox.Text) ||
                this.endpointTextBox.Text == c_endpointPlaceholder ||
                !Uri.IsWellFormedUriString(this.endpointTextBox.Text, UriKind.Absolute))
            {
                this.ValidationMessage = "Enter a valid endpoint.";
                return false;
            }

            // Any non-empty text other than the placeholder is accepted as the token; its format
            // is not checked.
            if (string.IsNullOrEmpty(this.bearerTokenTextBox.Text) ||
                this.bearerTokenTextBox.Text == c_bearerTokenPlaceholder)
            {
                this.ValidationMessage = "Enter the bearer token for authentication.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            // new Uri throws on text that is not an absolute URI, which the earlier validation
            // rules out. The token is stored under the key apiKey, which LoadPage reads back.
            DeviceProps.Device.DeviceAttributes["endpoint"] = new Uri(this.endpointTextBox.Text);
            DeviceProps.Device.DeviceAttributes["apiKey"] = this.bearerTokenTextBox.Text;

            return true;
        }

        /// <summary>
        /// Clears the gray placeholder on focus so the user starts typing into an empty box in
        /// normal color.
        /// </summary>
        private void endpointTextBox_Enter(object sender, EventArgs e)
        {
            if (this.endpointTextBox.Text == c_endpointPlaceholder)
            {
                this.endpointTextBox.Text = string.Empty;
                this.endpointTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty; ControlsCompleted then treats it
        /// as missing input.
        /// </summary>
        private void endpointTextBox_Leave(object sender, EventArgs e)
        {
            if (this.endpointTextBox.Text == string.Empty)
            {
                this.endpointTextBox.Text = c_endpointPlaceholder;
                this.endpointTextBox.ForeColor = Color.Gray;
            }
        }

        private void bearerTokenTextBox_Enter(object sender, EventArgs e)
        {
            if (this.bearerTokenTextBox.Text == c_bearerTokenPlaceholder)
            {
                this.bearerTokenTextBox.Text = string.Empty;
                this.bearerTokenTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Same placeholder handling as the endpoint box, applied to the token box.
        /// </summary>
        private void bearerTokenTextBox_Leave(object sender, EventArgs e)
        {
            if (this.bearerTokenTextBox.Text == string.Empty)
            {
                this.bearerTokenTextBox.Text = c_bearerTokenPlaceholder;
                this.bearerTokenTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
