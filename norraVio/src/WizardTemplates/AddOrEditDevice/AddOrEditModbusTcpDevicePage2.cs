/*
 * Wizard page that collects the connection and polling settings of a MODBUS TCP device and writes
 * them into the device's attribute table. LoadPage fills the controls from the device being edited
 * or, when adding, shows gray placeholder text. ControlsCompleted checks the address and port, and
 * TryParse stores the parsed values in fields as it does so. Save then reads those fields along
 * with the three numeric boxes, so it depends on a prior successful ControlsCompleted call. The
 * Enter and Leave handlers swap the placeholder text in and out as the text boxes gain and lose
 * focus.
 */
using rIoTShared;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

#pragma warning disable IDE1006 // Naming Styles

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    public partial class AddOrEditModbusTcpDevicePage2 : WizardPage
    {
        /// <summary>
        /// Device whose attributes prefill the page; null means a new device is being added, which
        /// selects the placeholder branch in LoadPage.
        /// </summary>
        private Device deviceToEdit;

        /// <summary>
        /// Set only by ControlsCompleted as the out targets of TryParse, and read by Save.
        /// </summary>
        private IPAddress ipAddress;
        private UInt16 ipPort;

        /// <summary>
        /// Placeholders are compared by exact value, so text equal to a placeholder counts as empty
        /// input both in validation and in the focus handlers.
        /// </summary>
        private const string c_ipAddressPlaceholder = "Enter a valid host name..";
        private const string c_ipPortPlaceholder = "Enter a valid IP port..";

        public AddOrEditModbusTcpDevicePage2(Device _deviceToEdit = null)
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;

            this.deviceToEdit = _deviceToEdit;

            this.ToolTip = "Set the IP address and port to match the local MODBUS TCP server's respective values.";
        }

        public override void LoadPage()
        {
            if (this.deviceToEdit != null)
            {
                this.ipAddressTextBox.Text = this.deviceToEdit.DeviceAttributes["ipAddress"].ToString();
                this.ipPortTextBox.Text = this.deviceToEdit.DeviceAttributes["ipPort"].ToString();

                // These casts unbox, so the attributes must hold UInt16 values, as Save stores
                // them. Each value must also lie within its box's range (polling 100-10000,
                // timeout 1000-10000, retries 0-10), or setting Value throws.
                this.pollingRateNumericUpDown.Value = (UInt16)this.deviceToEdit.DeviceAttributes["pollingRate"];
                this.timeoutRateNumericUpDown.Value = (UInt16)this.deviceToEdit.DeviceAttributes["timeoutRate"];
                this.maxPacketRetriesNumericUpDown.Value = (UInt16)this.deviceToEdit.DeviceAttributes["maxPacketRetries"];
            }
            else
            {
                // Only empty boxes get the placeholder, so text kept from an earlier visit to this
                // page survives a reload.
                if (string.IsNullOrEmpty(this.ipAddressTextBox.Text))
                {
                    this.ipAddressTextBox.Text = c_ipAddressPlaceholder;
                    this.ipAddressTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(this.ipPortTextBox.Text))
                {
                    this.ipPortTextBox.Text = c_ipPortPlaceholder;
                    this.ipPortTextBox.ForeColor = Color.Gray;
                }
            }
        }

        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;

            // The placeholder and empty checks fail before any parsing. IPAddress.TryParse accepts
            // address literals only, so a name that would need DNS resolution fails here even
            // though the label asks for a host name.
            if (this.ipAddressTextBox.Text == c_ipAddressPlaceholder ||
                string.IsNullOrEmpty(this.ipAddressTextBox.Text) ||
                !IPAddress.TryParse(this.ipAddressTextBox.Text, out this.ipAddress))
            {
                this.ValidationMessage = "Enter a valid IP address.";
                return false;
            }

            // UInt16.TryParse limits the port to 0-65535: for example 502 passes and is stored in
            // ipPort, while 70000 or -1 fails.
            if (this.ipPortTextBox.Text == c_ipPortPlaceholder ||
                string.IsNullOrEmpty(this.ipPortTextBox.Text) ||
                !UInt16.TryParse(this.ipPortTextBox.Text, out this.ipPort))
            {
                this.ValidationMessage = "Enter a valid port number.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            // These casts fit because every numeric box has a range inside 0-10000.
            UInt16 pollingRate = (UInt16)this.pollingRateNumericUpDown.Value;
            UInt16 timeoutRate = (UInt16)this.timeoutRateNumericUpDown.Value;
            UInt16 maxPacketRetries = (UInt16)this.maxPacketRetriesNumericUpDown.Value;

            // The address is stored as a string and the port as UInt16, matching how LoadPage
            // reads them back. The target is DeviceProps.Device, not deviceToEdit.
            DeviceProps.Device.DeviceAttributes["ipAddress"] = this.ipAddress.ToString();
            DeviceProps.Device.DeviceAttributes["ipPort"] = this.ipPort;

            DeviceProps.Device.DeviceAttributes["pollingRate"] = pollingRate;
            DeviceProps.Device.DeviceAttributes["timeoutRate"] = timeoutRate;
            DeviceProps.Device.DeviceAttributes["maxPacketRetries"] = maxPacketRetries;

            return true;
        }

        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one instead of
        /// being inserted into it.
        /// </summary>
        private void pollingRateNumericUpDown_Enter(object sender, EventArgs e)
        {
            this.pollingRateNumericUpDown.Select(0, this.pollingRateNumericUpDown.Text.Length);
        }

        private void timeoutNumericUpDown_Enter(object sender, EventArgs e)
        {
            this.timeoutRateNumericUpDown.Select(0, this.timeoutRateNumericUpDown.Text.Length);
        }

        private void maxPacketRetriesNumericUpDown_Enter(object sender, EventArgs e)
        {
            this.maxPacketRetriesNumericUpDown.Select(0, this.maxPacketRetriesNumericUpDown.Text.Length);
        }

        /// <summary>
        /// Clears the gray placeholder on focus so the user types into an empty box in normal
        /// color.
        /// </summary>
        private void ipAddressTextBox_Enter(object sender, EventArgs e)
        {
            if (this.ipAddressTextBox.Text == c_ipAddressPlaceholder)
            {
                this.ipAddressTextBox.Text = string.Empty;
                this.ipAddressTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty; ControlsCompleted then rejects it
        /// as missing input.
        /// </summary>
        private void ipAddressTextBox_Leave(object sender, EventArgs e)
        {
            if (this.ipAddressTextBox.Text == string.Empty)
            {
                this.ipAddressTextBox.Text = c_ipAddressPlaceholder;
                this.ipAddressTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Same placeholder handling as the address box, applied to the port box.
        /// </summary>
        private void ipPortTextBox_Enter(object sender, EventArgs e)
        {
            if (this.ipPortTextBox.Text == c_ipPortPlaceholder)
            {
                this.ipPortTextBox.Text = string.Empty;
                this.ipPortTextBox.ForeColor = Color.Black;
            }
        }

        private void ipPortTextBox_Leave(object sender, EventArgs e)
        {
            if (this.ipPortTextBox.Text == string.Empty)
            {
                this.ipPortTextBox.Text = c_ipPortPlaceholder;
                this.ipPortTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
