using System;
using System.Linq;
using System.Windows.Forms;
using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared.SnapshotGroups;
using rIoTShared;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;

namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
    /// <summary>
    /// Adding or Editing a snapshot that deals with email mappings
    /// </summary>
    public partial class AddOrEditSnapshotEmailsPage : WizardPage
    {
        #region Member vars
        /// <summary>
        /// The index of the snapshot that we are adding or editing
        /// </summary>
        private int snapshotIndex;
        /// <summary>
        /// A previous snapshot that we wish to edit
        /// </summary>
        private Snapshot snapshotToEdit;
        /// <summary>
        /// Built by ControlsCompleted, stored by Save
        /// </summary>
        private Snapshot newSnapshot;
        /// <summary>
        /// The number of rows currently in the mappings panel
        /// </summary>
        private int previousNumMappings;
        private const string c_windowSecondsPlaceholder = "Time (sec)";
        private const string c_emailAddressPlaceholder = "Email..";
        private const string c_optionalPlaceholder = "Optional..";
        #endregion

        #region Constructors

        /// <summary>
        /// A wizard page to handle user input and instantiate an email style snapshot
        /// </summary>
        /// <param name="_snapshotIndex">the snapshot index, for naming of the created snapshot</param>
        /// <param name="_snapshotGroupToEdit">the snapshot group being edited, if this is null, then we are creating one anew</param>
        public AddOrEditSnapshotEmailsPage(int _snapshotIndex, SnapshotGroup _snapshotGroupToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            snapshotIndex = _snapshotIndex;

            string snapshotName = Snapshot.CreateSnapshotName(snapshotIndex, MappingType.Email);
            if (_snapshotGroupToEdit != null && _snapshotGroupToEdit.Snapshots.ContainsKey(snapshotName))
            {
                snapshotToEdit = _snapshotGroupToEdit.Snapshots[snapshotName];
            }

            ToolTip = @"Add as many email snapshot mappings to the created snapshot group as you wish.";
        }
        #endregion

        #region Wizard Page Methods

        override public void LoadPage()
        {
            string prefix = snapshotToEdit == null ? @"Add " : @"Edit ";
            ExplorerForm.Wizard.Text = prefix + @"Email Snapshot " + (snapshotIndex + 1).ToString();

            if (snapshotToEdit != null)
            {
                // The radio buttons go first, because checking At overwrites the seconds text.
                beforeRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.Before;
                atRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.At;
                afterRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.After;
                windowSecondsTextBox.Text = snapshotToEdit.WindowSeconds.ToString();

                numberOfEmailMappingsNumericUpDown.Value = snapshotToEdit.Mappings.Count == 0 ? 1 : snapshotToEdit.Mappings.Count;
            }
            else if (string.IsNullOrEmpty(windowSecondsTextBox.Text))
            {
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
            }

            UpdateEmailMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        override public bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            uint ws;
            if (!uint.TryParse(windowSecondsTextBox.Text, out ws))
            {
                ValidationMessage = "Please enter a positive number for the window seconds.";
                return false;
            }

            SnapshotWindowType windowType = atRadioButton.Checked ? SnapshotWindowType.At : afterRadioButton.Checked ? SnapshotWindowType.After : SnapshotWindowType.Before;

            newSnapshot = new Snapshot(Snapshot.CreateSnapshotName(snapshotIndex, MappingType.Email), SnapshotGroupProps.SnapshotGroup, windowType, (int)ws, MappingType.Email, new ConcurrentDictionary<string, SnapshotMappingBase>());

            // Each row holds one client devices combo box; its row number names the other controls
            // of the row, e.g. row 0 has "emailAddress1TextBox".
            foreach (Control c in mappingsTableLayoutPanel.Controls)
            {
                if (!c.Name.StartsWith("clientDevices")) continue;
                int row = mappingsTableLayoutPanel.GetRow(c) + 1;

                Device clientDevice = ((c as ComboBox).SelectedItem as ComboBoxItem<Device>)?.Value;
                DeviceStream clientStream = ((Find("clientStreams", row) as ComboBox).SelectedItem as ComboBoxItem<DeviceStream>)?.Value;
                string emailAddress = Find("emailAddress", row).Text;
                string description = Find("description", row).Text;
                string customMessage = Find("customMessage", row).Text;

                // A row whose address still shows the placeholder is incomplete and left out.
                if (clientDevice == null || clientStream == null || emailAddress == c_emailAddressPlaceholder || emailAddress == string.Empty)
                {
                    continue;
                }
                if (description == c_optionalPlaceholder) { description = string.Empty; }
                if (customMessage == c_optionalPlaceholder) { customMessage = string.Empty; }

                if (!UtilityMethods.IsValidEmail(emailAddress))
                {
                    ValidationMessage = $"{emailAddress} is not a valid email address.";
                    return false;
                }

                SnapshotEmailMapping mapping = new SnapshotEmailMapping(SnapshotEmailMapping.CreateName(newSnapshot, clientDevice, clientStream, emailAddress, description), newSnapshot, clientDevice, clientStream, emailAddress, description, customMessage);
                newSnapshot.Mappings.TryAdd(mapping.Name, mapping);
            }

            if (newSnapshot.Mappings.Count == 0)
            {
                ValidationMessage = @"You must enter at least one email mapping.";
                return false;
            }

            if (newSnapshot.Mappings.Count != numberOfEmailMappingsNumericUpDown.Value)
            {
                if (MessageBox.Show(this, @"One or more email mappings are not completed, continue anyways?", @"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    return true;
                }
                ValidationMessage = @"Not all email mappings are completed.";
                return false;
            }

            return true;
        }

        override public bool Save()
        {
            SnapshotGroupProps.SnapshotGroup.Snapshots[newSnapshot.Name] = newSnapshot;

            return true;
        }
        #endregion

        #region UI Events

        private Control Find(string _prefix, int _row)
        {
            return Controls.Find(_prefix + _row + (_prefix.StartsWith("client") ? "ComboBox" : "TextBox"), true).First();
        }

        private void numberOfEmailMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateEmailMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        private void numberOfEmailMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateEmailMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        private void numberOfEmailMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            numberOfEmailMappingsNumericUpDown.Select(0, numberOfEmailMappingsNumericUpDown.Text.Length);
        }

        /// <summary>
        /// Adds or removes rows at the end of the mappings panel until it holds numMappings rows.
        /// In edit mode row n is preset from the snapshot's nth mapping.
        /// </summary>
        private void UpdateEmailMappingsPanel(int numMappings)
        {
            if (snapshotToEdit != null && numMappings < snapshotToEdit.Mappings.Count && numMappings < previousNumMappings)
            {
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of email mappings? If so, click Yes and rows will be removed, the removed rows will not be saved into the snapshot definition until you click Finish though.", "Decrease Email Mappings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            UtilityMethods.BeginInvokeIfRequired(this, delegate
            {
                mappingsTableLayoutPanel.SuspendLayout();

                for (int i = previousNumMappings; i > numMappings; i--)
                {
                    UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, i - 1);
                }

                List<Device> clientDevices = rIoTConfig.GRef.ClientDeviceList.Where(d => d.Streams.Count > 0).ToList();
                for (int row = previousNumMappings; row < numMappings; row++)
                {
                    SnapshotEmailMapping toEdit = (snapshotToEdit != null && snapshotToEdit.Mappings.Count > row) ? (SnapshotEmailMapping)snapshotToEdit.Mappings.Values.ElementAt(row) : null;

                    ComboBox clientDevicesComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "clientDevices" + (row + 1) + "ComboBox", Sorted = true, Dock = DockStyle.Fill };
                    foreach (Device client in clientDevices)
                    {
                        clientDevicesComboBox.Items.Add(new ComboBoxItem<Device>() { Label = client.GetNameWithCategory(), Value = client });
                    }
                    clientDevicesComboBox.DropDownWidth = UtilityMethods.DropDownWidth(clientDevicesComboBox);
                    clientDevicesComboBox.SelectedIndexChanged += clientDevicesComboBox_SelectedIndexChanged;

                    ComboBox clientStreamsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "clientStreams" + (row + 1) + "ComboBox", Sorted = true, Dock = DockStyle.Fill };

                    mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    mappingsTableLayoutPanel.Controls.Add(clientDevicesComboBox, 1, row);
                    mappingsTableLayoutPanel.Controls.Add(clientStreamsComboBox, 2, row);
                    mappingsTableLayoutPanel.Controls.Add(NewTextBox("emailAddress", row, toEdit?.EmailAddress, c_emailAddressPlaceholder), 3, row);
                    mappingsTableLayoutPanel.Controls.Add(NewTextBox("description", row, toEdit?.Description, c_optionalPlaceholder), 4, row);
                    mappingsTableLayoutPanel.Controls.Add(NewTextBox("customMessage", row, toEdit?.CustomMessage, c_optionalPlaceholder), 5, row);

                    // Selecting the device fills the stream column, so it is set once the row is in
                    // the panel.
                    int clientDevicesIndex = toEdit == null ? -1 : clientDevicesComboBox.Items.Cast<ComboBoxItem<Device>>().ToList().FindIndex(i => i.Value == toEdit.InputClientDevice);
                    if (clientDevicesComboBox.Items.Count > 0)
                    {
                        clientDevicesComboBox.SelectedIndex = clientDevicesIndex == -1 ? 0 : clientDevicesIndex;
                    }
                }

                mappingsTableLayoutPanel.RowCount = numMappings;
                previousNumMappings = numMappings;
                mappingsTableLayoutPanel.ResumeLayout(true);
            });
        }

        /// <summary>
        /// A row's text box, showing the saved value when editing, else a gray placeholder that
        /// clears on entry and comes back when left empty.
        /// </summary>
        private TextBox NewTextBox(string _prefix, int _row, string _value, string _placeholder)
        {
            TextBox textBox = new TextBox { Dock = DockStyle.Fill, Name = _prefix + (_row + 1) + "TextBox" };
            textBox.Text = _value ?? _placeholder;
            textBox.ForeColor = _value == null ? Color.Gray : Color.Black;
            textBox.Enter += (s, e) => { if (textBox.Text == _placeholder) { textBox.Text = string.Empty; textBox.ForeColor = Color.Black; } };
            textBox.Leave += (s, e) => { if (textBox.Text == string.Empty) { textBox.Text = _placeholder; textBox.ForeColor = Color.Gray; } };
            return textBox;
        }

        /// <summary>
        /// Fills the row's client stream combo box with the selected device's streams.
        /// </summary>
        private void clientDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox clientDevicesComboBox = sender as ComboBox;
            int row = int.Parse(new string(clientDevicesComboBox.Name.Where(char.IsDigit).ToArray()));
            Control[] found = Controls.Find("clientStreams" + row + "ComboBox", true);
            if (found.Length == 0)
            {
                return;
            }

            Device cd = ((ComboBoxItem<Device>)clientDevicesComboBox.SelectedItem).Value;
            DeviceStream toSelect = (snapshotToEdit != null && snapshotToEdit.Mappings.Count >= row) ? snapshotToEdit.Mappings.Values.ElementAt(row - 1).InputClientStream : null;

            ComboBox clientStreamsComboBox = found[0] as ComboBox;
            clientStreamsComboBox.Items.Clear();
            foreach (DeviceStream ds in cd.Streams.Values)
            {
                clientStreamsComboBox.Items.Add(new ComboBoxItem<DeviceStream>() { Label = ds.Name, Value = ds });
            }

            if (clientStreamsComboBox.Items.Count > 0)
            {
                int index = clientStreamsComboBox.Items.Cast<ComboBoxItem<DeviceStream>>().ToList().FindIndex(i => i.Value == toSelect);
                clientStreamsComboBox.SelectedIndex = index == -1 ? 0 : index;
            }
            clientStreamsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(clientStreamsComboBox);
        }

        private void windowSecondsTextBox_Enter(object sender, EventArgs e)
        {
            if (windowSecondsTextBox.Text == c_windowSecondsPlaceholder)
            {
                windowSecondsTextBox.Text = string.Empty;
                windowSecondsTextBox.ForeColor = Color.Black;
            }
        }

        private void windowSecondsTextBox_Leave(object sender, EventArgs e)
        {
            if (windowSecondsTextBox.Text == string.Empty)
            {
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// At means no window, so the seconds are forced to 0 while it is checked.
        /// </summary>
        private void atRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            windowSecondsTextBox.Text = atRadioButton.Checked ? "0" : c_windowSecondsPlaceholder;
            windowSecondsTextBox.ForeColor = atRadioButton.Checked ? Color.Black : Color.Gray;
            windowSecondsTextBox.Enabled = !atRadioButton.Checked;
        }
        #endregion
    }
}
