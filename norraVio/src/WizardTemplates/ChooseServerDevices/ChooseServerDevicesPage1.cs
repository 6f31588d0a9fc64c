using rIoTShared;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using rIoTCommon;

namespace norraVio.WizardTemplates.ChooseServerDevices
{
    /// <summary>
    /// Wizard page to choose which server devices to load locally
    /// </summary>
    public partial class ChooseServerDevicesPage1 : WizardPage
    {
        /// <summary>
        /// Must be keyed by device name, because checkBox_CheckedChanged looks devices up by the
        /// text of the name textbox.
        /// </summary>
        Dictionary<string, Device> serverDevices;
        Dictionary<string, int> deviceNamesToRowIndex; // key = device name, value = rowIndex
        const string c_searchPlaceholder = "Search...";

        public ChooseServerDevicesPage1(Dictionary<string, Device> _serverDevices)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            serverDevices = _serverDevices;
            deviceNamesToRowIndex = new Dictionary<string, int>();

            // Reset the static class props that this wizard will use
            ChooseServerDevicesProps.ChosenServerDevices = new List<Device>();

            ToolTip = "Select only the server devices that you wish to load locally.";
        }

        public override void LoadPage()
        {
            CheckBox cb;
            TextBox tb, tb2;

            // For each serverDevice, populate a row in the tablelayout panel with a checkbox, name textbox, and ID textbox
            int row = 1;
            // Device rows start at 1, below the header row. Device names must be distinct, since
            // deviceNamesToRowIndex.Add throws on a repeated key.
            foreach (Device d in serverDevices.Values)
            {
                // Get the M2X DeviceID
                string deviceId = string.Empty;
                // Get the device ID property from this device
                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(d, out deviceId))
                    deviceId = "N/A";

                // Create the checkbox
                cb = new CheckBox();
                cb.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
                cb.CheckAlign = ContentAlignment.MiddleCenter;
                cb.Name = "device" + (row + 1) + "CheckBox"; // row + 1 because there is the filter row, so the row will be displayed one greater than what it is
                cb.Text = string.Empty;
                cb.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
                // The handler parses this back to find the name textbox in column 1 of the same
                // row.
                cb.Tag = row; // Store this since we only know the row when we are creating them all

                // Create the name textbox
                tb = new TextBox();
                tb.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
                tb.Name = "device" + (row + 1) + "NameTextBox"; // row + 1 because there is the filter row, so the row will be displayed one greater than what it is
                tb.Text = d.Name;
                // Disabled so the name cannot be edited, because the check handler uses this text
                // as the serverDevices key.
                tb.Enabled = false;

                // Create the M2X Device ID textbox
                tb2 = new TextBox();
                tb2.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
                tb2.Name = "device" + (row + 1) + "IDTextBox"; // row + 1 because there is the filter row, so the row will be displayed one greater than what it is
                tb2.Text = deviceId;
                tb2.Enabled = false;

                // The designer defines rows 0 to 5. Adding one row per device from row 5 keeps a
                // spare row for the filler label. With 7 devices, RowCount goes from 6 to 9 and
                // the filler lands in row 8.
                if (row >= 5) // From the fifth device row on, add another row definition
                {
                    chooseServerDevicesTableLayoutPanel.RowCount++;
                    chooseServerDevicesTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
                }
                chooseServerDevicesTableLayoutPanel.Controls.Add(cb, 0, row);
                chooseServerDevicesTableLayoutPanel.Controls.Add(tb, 1, row);
                chooseServerDevicesTableLayoutPanel.Controls.Add(tb2, 2, row);
                // Spans columns 2 and 3, under the ID label and the search box.
                chooseServerDevicesTableLayoutPanel.SetColumnSpan(tb2, 2);

                // Store the device name to the row index for the filter function
                deviceNamesToRowIndex.Add(d.Name + "." + d.Name, row);

                row++;
            }

            // Dummy label for filler at the end of the list
            chooseServerDevicesTableLayoutPanel.Controls.Add(new Label(), 0, row);

            // Set the search textbox text to the placeholder and the show color
            searchTextBox.Text = c_searchPlaceholder;
            // Setting Text fires TextChanged, which returns early on the placeholder, so no
            // filtering happens here.
            searchTextBox.ForeColor = Color.Gray;
        }

        public override bool ControlsCompleted()
        {
            return true;
        }

        public override bool Save()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error choosing server devices: " + ex.ToString()), false);
                return false;
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // Tag holds the boxed row number set in LoadPage.
            int row = int.Parse(cb.Tag.ToString());

            string deviceName = (chooseServerDevicesTableLayoutPanel.GetControlFromPosition(1, row) as TextBox).Text;
            if (cb.Checked)
            {
                // The Contains checks keep the list free of duplicates and make a repeated add or
                // remove do nothing.
                if (!ChooseServerDevicesProps.ChosenServerDevices.Contains(serverDevices[deviceName]))
                    ChooseServerDevicesProps.ChosenServerDevices.Add(serverDevices[deviceName]);
            }
            else
            {
                if (ChooseServerDevicesProps.ChosenServerDevices.Contains(serverDevices[deviceName]))
                    ChooseServerDevicesProps.ChosenServerDevices.Remove(serverDevices[deviceName]);
            }
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            // Ignore the event being called when it is just setting the placeholder
            if ((sender as TextBox).Text == c_searchPlaceholder) return;

            // Get the filtered list of row values that used in the search (indexed 1 because the 0 row is the header row)
            List<int> rowIndicesToDisplay = deviceNamesToRowIndex.Where(x => x.Key.StartsWith(searchTextBox.Text, true, CultureInfo.InvariantCulture)).Select(x => x.Value).ToList();

            // For all of textboxes in rows in the rowsToDisplay list, show them, if not, hide them, uncheck them if hiding.
            foreach (Control c in chooseServerDevicesTableLayoutPanel.Controls)
            {
                // Matching is a case-insensitive prefix match on the key, and empty text matches
                // every row. Header row 0 always stays visible. Unchecking a hidden box fires
                // checkBox_CheckedChanged, which drops its device from the chosen list. The filler
                // label's row is never in the list, so it is hidden.
                int row = chooseServerDevicesTableLayoutPanel.GetRow(c);
                if (row != 0 && rowIndicesToDisplay.Contains(row) == false)
                {
                    c.Visible = false;
                    if (c.GetType() == typeof(CheckBox)) // Uncheck..
                        (c as CheckBox).Checked = false;
                }
                else
                    c.Visible = true;
            }

            // Set all non visible rows to 0 height
            for (int i = 1; i < chooseServerDevicesTableLayoutPanel.RowCount; i++)
            {
                // Height 0 collapses hidden rows so the visible ones close up. Row 0 keeps its
                // designer height.
                if(rowIndicesToDisplay.Contains(i))
                    chooseServerDevicesTableLayoutPanel.RowStyles[i].Height = 25;
                else
                    chooseServerDevicesTableLayoutPanel.RowStyles[i].Height = 0;
            }
        }

        private void checkAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control c in chooseServerDevicesTableLayoutPanel.Controls)
            {
                if (c.GetType() == typeof(CheckBox))
                {
                    CheckBox cb = c as CheckBox;
                    // Hidden boxes are forced unchecked, so check-all picks only the filtered
                    // devices.
                    if (cb.Visible) // Only set checked for currently visible check boxes
                        cb.Checked = (sender as CheckBox).Checked;
                    else
                        cb.Checked = false;
                }
            }
        }

        private void searchTextBox_Enter(object sender, EventArgs e)
        {
            if (searchTextBox.Text == c_searchPlaceholder)
            {
                // Clearing the text fires TextChanged with an empty string, which shows every row
                // again.
                searchTextBox.Text = String.Empty;
                searchTextBox.ForeColor = Color.Black;
            }
        }

        private void searchTextBox_Leave(object sender, EventArgs e)
        {
            if (searchTextBox.Text == String.Empty)
            {
                searchTextBox.Text = c_searchPlaceholder;
                searchTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
