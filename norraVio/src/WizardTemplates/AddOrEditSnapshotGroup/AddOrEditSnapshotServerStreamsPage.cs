using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.SnapshotGroups;
using rIoTUi;
using rIoTUi.Wizard;

/// <summary>
/// Derived class of <see cref="WizardPage"/> <para/>
/// Responsible for using a control to gather information to build a snapshot called server
/// stream with multiple client streams mapping to multiple server streams
/// </summary>
namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
    /// <summary>
    /// Public class AddOrEditSnapshotServerStreamsPage <para/>
    /// Derived from <see cref="WizardPage"/> <para/>
    /// Responsible for all UI and sending commands to SnapshotGroupProps
    /// </summary>
    public class AddOrEditSnapshotServerStreamsPage : WizardPage
    {
        #region Variables

        /// <summary>
        /// Private int snapshotIndex
        /// </summary>
        private int snapshotIndex;

        /// <summary>
        /// Private <see cref="Snapshot"/> snapshotToEdit
        /// </summary>
        private Snapshot snapshotToEdit;

        /// <summary>
        /// Private <see cref="Snapshot"/> newSnapshot
        /// </summary>
        private Snapshot newSnapshot;

        /// <summary>
        /// Private <see cref="ConcurrentDictionary{String,SnapshotMappingBase}"/> serverStreamMappings
        /// </summary>
        private ConcurrentDictionary<string, SnapshotMappingBase> serverStreamMappings;

        /// <summary>
        /// Private int previousNumMappings
        /// </summary>
        private int previousNumMappings;

        /// <summary>
        /// Private int rowIndex
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// Private <see cref="List{T}"/> of type <see cref="CheckBox"/> deleteRowCheckBoxes
        /// </summary>
        private List<CheckBox> deleteRowCheckBoxes = new List<CheckBox>();

        /// <summary>
        /// Private const string of window seconds placeholder
        /// </summary>
        private const string c_windowSecondsPlaceholder = "Time (sec)";

        #endregion

        #region Constructor

        /// <summary>
        /// Public method AddOrEditSnapshotServerStreamsPage <para/>
        /// Responsible for all UI and sending commands to SnapshotGroupProps
        /// </summary>
        /// <param name="_snapshotIndex">int type</param>
        /// <param name="_snapshotGroupToEdit">
        /// Optional <see cref="SnapshotGroup"/> type default null
        /// </param>
        public AddOrEditSnapshotServerStreamsPage(int _snapshotIndex, SnapshotGroup _snapshotGroupToEdit = null)
        {
            // Every designer field is null until this runs, so it must come before any use of the
            // controls below.
            InitializeComponent();

            Dock = DockStyle.Fill;
            snapshotIndex = _snapshotIndex;
            // The "000" format pads the index to three digits, so index 7 gives "Server Stream
            // 007". A snapshot is edited only when the group has one with exactly this name.
            string snapshotName = "Server Stream " + snapshotIndex.ToString("000");

            // If the snapshotGroupToEdit has ANY snapshots and one of them has the name we're
            // looking for, set the local snapshotToEdit equal to that snapshot
            if (_snapshotGroupToEdit != null && _snapshotGroupToEdit.Snapshots.Values.Any(s => s.Name == snapshotName))
            {
                // Any has already matched the same predicate, so First cannot throw here.
                snapshotToEdit = _snapshotGroupToEdit.Snapshots.Values.First(s => s.Name == snapshotName);
            }

            // Row deletion is offered only when editing an existing snapshot.
            deleteSelectedButton.Visible = snapshotToEdit != null; // If we're editing enable the button

            // If the mouse is over the numeric up down and scrolls the value changes too
            numberOfServerStreamMappingsNumericUpDown.MouseWheel += ScrollHandlerFunction;

            ToolTip = "Add as many server stream snapshot mappings to the created" +
                      " snapshot group as you wish.";
        }

        #endregion

        #region WizardPage Implementation

        /// <summary>
        /// Public override void LoadPage
        /// </summary>
        public override void LoadPage()
        {
            // Set the title text
            ExplorerForm.Wizard.Text = (snapshotToEdit == null ? "Add Server Stream Snapshot " :
                "Edit Server Stream Snapshot ") + (snapshotIndex + 1);

            // If we're editing fill in the data
            if (snapshotToEdit != null)
            {
                // Checking atRadioButton fires atRadioButton_CheckedChanged, which rewrites the
                // seconds box. The stored seconds are therefore assigned after all three radio
                // buttons.
                beforeRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.Before;
                atRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.At;
                afterRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.After;
                windowSecondsTextBox.Text = snapshotToEdit.WindowSeconds.ToString();
                // The numeric control's minimum is 1, so a snapshot with no mappings still shows
                // one row.
                numberOfServerStreamMappingsNumericUpDown.Value = snapshotToEdit.Mappings.Count == 0 ? 1 : snapshotToEdit.Mappings.Count;
            }
            else if (string.IsNullOrEmpty(windowSecondsTextBox.Text))
            {
                // Fill in the window seconds placeholder
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                // This runs only when the box is empty, so text entered before leaving and
                // returning to the page is kept.
                windowSecondsTextBox.ForeColor = Color.Gray;
            }

            // Setting Value above may already have rebuilt the panel through ValueChanged. Rows
            // are only added or removed against previousNumMappings, so a repeat call with the
            // same count changes neither the rows nor the list of their check boxes.
            UpdateServerStreamMappingsPanel((int)numberOfServerStreamMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// Public override bool ControlsCompleted
        /// </summary>
        /// <returns><see cref="bool"/> type</returns>
        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // Make sure the window seconds textBox has a positive number
            if (!uint.TryParse(windowSecondsTextBox.Text, out _))
            {
                ValidationMessage = "Please enter a positive number for the window seconds.";
                return false;
            }

            // A fresh dictionary on every attempt keeps rows from an earlier failed attempt from
            // counting as duplicates.
            serverStreamMappings = new ConcurrentDictionary<string, SnapshotMappingBase>();

            // Create a new snapshot, if we're making a new snapshot mapping and we check against
            // this new one that we are creating if it's valid, if we're editing then before
            // returning true we set SnapshotGroupProps.Snapshots[SnapshotName] = this new
            // snapshot that we're creating if valid
            var windowToUse = SnapshotWindowType.Before;

            // The radio buttons are exclusive, so at most one of these overrides the Before
            // default.
            if (atRadioButton.Checked)
            {
                windowToUse = SnapshotWindowType.At;
            }
            if (afterRadioButton.Checked)
            {
                windowToUse = SnapshotWindowType.After;
            }
            // Rebuilt on every validation; Save stores whichever snapshot the last call built.
            newSnapshot = new Snapshot(Snapshot.CreateSnapshotName(snapshotIndex, MappingType.ServerStream),
                SnapshotGroupProps.SnapshotGroup, windowToUse,
                int.Parse(windowSecondsTextBox.Text), MappingType.ServerStream, serverStreamMappings);

            // Add all of the mappings to a SnapshotGroup Mappings if valid
            Device clientDevice = null;
            DeviceStream clientStream = null;
            Device serverDevice = null;
            DeviceStream serverStream = null;
            // -1 matches no panel row, so the first combo box always starts a row read.
            int prevRow = -1;

            // Reuse of Controls are naughty because IsDisposed may not return true so instead of
            // trying to figure out if we're disposed or not we just foreach through the controls
            foreach (Control control in mappingsTableLayoutPanel.Controls)
            {
                // Each row also holds a delete check box; only the four combo boxes carry mapping
                // data.
                if (control.GetType() != typeof(ComboBox))
                {
                    continue;
                }
                int row = mappingsTableLayoutPanel.GetRow(control);

                // The four combo boxes of a row share one row number, so each row is read once.
                // This relies on the panel listing a row's combo boxes together, as they are added
                // row by row.
                if(prevRow != row)
                {
                    prevRow = row;
                    // Find the clientDevicesComboBox
                    var clientDevicesComboBox =
                        Controls.Find("clientDevices" + (prevRow + 1) + "ComboBox", true).First() as ComboBox;
                    clientDevice = clientDevicesComboBox != null ?
                        ((ComboBoxItem<Device>)clientDevicesComboBox.SelectedItem).Value : null;

                    // Find the clientStreamsComboBox
                    var clientStreamsComboBox =
                        Controls.Find("clientStreams" + (prevRow + 1) + "ComboBox", true).First() as ComboBox;
                    clientStream = clientStreamsComboBox != null ?
                        ((ComboBoxItem<DeviceStream>)clientStreamsComboBox.SelectedItem).Value : null;

                    // Find the serverDevicesComboBox
                    var serverDevicesComboBox =
                        Controls.Find("serverDevices" + (prevRow + 1) + "ComboBox", true).First() as ComboBox;
                    serverDevice = serverDevicesComboBox != null ?
                        ((ComboBoxItem<Device>)serverDevicesComboBox.SelectedItem).Value : null;

                    // Find the serverStreamsComboBox
                    var serverStreamsComboBox =
                        Controls.Find("serverStreams" + (prevRow + 1) + "ComboBox", true).First() as ComboBox;
                    serverStream = serverStreamsComboBox != null ?
                        ((ComboBoxItem<DeviceStream>)serverStreamsComboBox.SelectedItem).Value : null;

                    // Only rows with all four choices become mappings. Incomplete rows are caught
                    // by the count check after the loop.
                    if (clientDevice != null && clientStream != null && serverDevice != null && serverStream != null)
                    {
                        // This check and the count checks below read serverStreamMappings, while
                        // mappings are added through newSnapshot.Mappings. They see the added rows
                        // only if the snapshot holds the dictionary passed to it.
                        if (serverStreamMappings.Values.Any(ssd =>
                            ssd.InputClientDevice == clientDevice && ssd.InputClientStream == clientStream &&
                            ((SnapshotServerStreamMapping)ssd).ServerDevice == serverDevice &&
                            ((SnapshotServerStreamMapping)ssd).ServerStream == serverStream))
                        {
                            ValidationMessage = $"Must have unique client stream to server stream" +
                                                $" mapping definitions, {clientDevice.GetNameWithCategory()}" +
                                                $" [{clientStream.Name}] -> {serverDevice.GetNameWithCategory()}" +
                                                $" [{serverStream.Name}] already exists.";
                            return false;
                        }

                        // Ensure the client device stream can map to that server device stream passed
                        if ((serverStream.Type == StreamType.Numeric || serverStream.Type == StreamType.CriticalNumeric) &&
                            (clientStream.Type == StreamType.String || clientStream.Type == StreamType.Packet))
                        {
                            ValidationMessage = $"Cannot map the alphanumeric client stream" +
                                                $" {clientStream.Name} to the numeric server stream" +
                                                $" {serverStream.Name}.";
                            return false;
                        }

                        // Valid mapping and valid snapshot, if not already defined add it to the
                        // ServerStreamMappings
                        var currentServerSnapshotMapping = new SnapshotServerStreamMapping(
                            SnapshotServerStreamMapping.CreateName(newSnapshot, clientDevice,
                                clientStream, serverDevice, serverStream), newSnapshot,
                            clientDevice, clientStream, serverDevice, serverStream);
                        // TryAdd keeps the first mapping with a given name and ignores later ones.
                        newSnapshot.Mappings.TryAdd(currentServerSnapshotMapping.Name,
                            currentServerSnapshotMapping);

                        // Clear the variables for the next row to use
                        clientDevice = null;
                        clientStream = null;
                        serverDevice = null;
                        serverStream = null;
                    }
                }
            }

            // Ensure there's mappings added and if there expected amount is found
            if (serverStreamMappings.Count == 0)
            {
                ValidationMessage = "You must enter at least one server stream mapping.";
                return false;
            }
            else if (serverStreamMappings.Count != numberOfServerStreamMappingsNumericUpDown.Value)
            {
                if (MessageBox.Show(this, "One or more server stream mappings are completed, " +
                    "continue anyways?", "Warning", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    return true;
                }
                ValidationMessage = "Not all server stream mappings are completed.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Public override bool Save
        /// </summary>
        /// <returns><see cref="bool"/> type</returns>
        public override bool Save()
        {
            // Make a new snapshot and add it to the SnapshotGroup currently being defined
            SnapshotGroupProps.SnapshotGroup.Snapshots[newSnapshot.Name] = newSnapshot;
            return true;
        }
        #endregion
        #region Events

        /// <summary>
        /// Private void numberOfServerStreamMappingsNumericUpDown_ValueChanged
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void numberOfServerStreamMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateServerStreamMappingsPanel((int)numberOfServerStreamMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// Private void UpdateServerStreamMappingsPanel
        /// </summary>
        /// <param name="numMappings">
        /// Parameter type <see cref="int"/> : number of mapping rows to show
        /// </param>
        private void UpdateServerStreamMappingsPanel(int numMappings)
        {
            // If editing and they wish to decrease the number of mappings then and only then show
            // the dialog box with yes no
            if (snapshotToEdit != null && numMappings < snapshotToEdit.Mappings.Count &&
                MessageBox.Show(this, "Are you sure you wish to decrease the number of" +
                    " server stream mappings? If so, click Yes and rows will be removed, the removed" +
                        " rows will not be saved into the snapshot definition until you click Finish" +
                            " though.", "Decrease Server Stream Mappings?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // A detached placeholder gives ScrollControlIntoView an argument when this call
            // creates no row 0.
            var firstClientDevicesComboBox = new ComboBox();
            this.BeginInvokeIfRequired(() =>
            {
                // Layout is suspended so adding or removing many controls triggers a single
                // relayout at ResumeLayout.
                mappingsTableLayoutPanel.SuspendLayout();

                if (previousNumMappings > numMappings)
                {
                    // Take away the number of rows based on subtracting the numbers
                    for (int i = previousNumMappings; i > numMappings; i--)
                    {
                        // Rows are 0-based, so going from 5 to 3 removes rows 4 and then 3, last
                        // first.
                        mappingsTableLayoutPanel.RemoveTableLayoutRow(i - 1);
                        deleteRowCheckBoxes.RemoveAt(i - 1);
                    }
                }
                else
                {
                    // Existing rows are kept and new rows start after them. Growing from 2 to 4
                    // builds rows 2 and 3 only.
                    rowIndex = previousNumMappings;
                    int itemIndex = 0;

                    for (int i = rowIndex; i < numMappings; i++)
                    {
                        var deleteCheckBox = new CheckBox
                        {
                            Enabled = snapshotToEdit != null,
                            Name = $"delete{i + 1}CheckBox",
                            Visible = snapshotToEdit != null
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged;
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        // Make a clientDevice pair then a clientStream pair
                        var clientDevicesComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "clientDevices" + (i + 1) + "ComboBox",
                            Sorted = true
                        };

                        // Row i is paired with the i-th mapping in the dictionary's enumeration
                        // order. The stream handlers and the delete handler use the same
                        // positional pairing.
                        Device clientDeviceDefined = snapshotToEdit != null &&
                                                     snapshotToEdit.Mappings.Count > i
                            ? snapshotToEdit.Mappings.ElementAt(i).Value.InputClientDevice
                            : null;
                        int clientDeviceIndex = -1;
                        var clientDevices = rIoTConfig.GRef.ClientDeviceList;
                        clientDevices.Sort((x, y) => string.Compare(
                            x.GetNameWithCategory(), y.GetNameWithCategory()));
                        itemIndex = 0;

                        foreach (var cdevice in clientDevices)
                        {
                            // Must have at least one stream
                            if (cdevice.Streams.Count <= 0)
                            {
                                continue;
                            }
                            clientDevicesComboBox.Items.Add(new ComboBoxItem<Device>
                            {
                                Label = cdevice.GetNameWithCategory(),
                                Value = cdevice
                            });

                            // If we're editing set the selected item to the defined one
                            if (clientDeviceDefined != null && cdevice == clientDeviceDefined)
                            {
                                clientDeviceIndex = itemIndex;
                            }

                            itemIndex++;
                        }

                        clientDevicesComboBox.DropDownWidth =
                            UtilityMethods.DropDownWidth(clientDevicesComboBox);
                        clientDevicesComboBox.SelectedIndexChanged += clientDevicesComboBox_SelectedIndexChanged;

                        // Row 0 is kept so the panel can scroll back to the top once rows are
                        // built.
                        if (i == 0)
                        {
                            // Save the clientDevicesComboBox for later use
                            firstClientDevicesComboBox = clientDevicesComboBox;
                        }

                        var clientStreamsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "clientStreams" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        clientStreamsComboBox.DropDownWidth =
                            UtilityMethods.DropDownWidth(clientStreamsComboBox);

                        // Now the other half, the other device and the other stream
                        var serverDevicesComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "serverDevices" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        Device serverDeviceDefined = snapshotToEdit != null &&
                                                     snapshotToEdit.Mappings.Count > i
                            ? ((SnapshotServerStreamMapping)
                                snapshotToEdit.Mappings.ElementAt(i).Value).ServerDevice
                            : null;
                        int serverDeviceIndex = -1;
                        var serverDevices = rIoTConfig.GRef.ServerDeviceList;
                        serverDevices.Sort((x, y) => string.Compare(
                            x.GetNameWithCategory(), y.GetNameWithCategory()));
                        itemIndex = 0;

                        foreach (var sdevice in serverDevices)
                        {
                            // Must have at least one stream
                            if (sdevice.Streams.Count <= 0)
                            {
                                continue;
                            }
                            // Add the items and bind it to the values
                            serverDevicesComboBox.Items.Add(new ComboBoxItem<Device>
                            {
                                Label = sdevice.GetNameWithCategory(),
                                Value = sdevice
                            });
                            // If we're editing set the selected item to the defined one
                            if (serverDeviceDefined != null && sdevice == serverDeviceDefined)
                            {
                                serverDeviceIndex = itemIndex;
                            }

                            itemIndex++;
                        }


                        serverDevicesComboBox.DropDownWidth =
                            UtilityMethods.DropDownWidth(serverDevicesComboBox);
                        serverDevicesComboBox.SelectedIndexChanged += serverDevicesComboBox_SelectedIndexChanged;

                        var serverStreamsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "serverStreams" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        serverStreamsComboBox.DropDownWidth =
                            UtilityMethods.DropDownWidth(serverStreamsComboBox);


                        // Each added row gets its own AutoSize style so it sizes to its combo
                        // boxes.
                        mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        mappingsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(clientDevicesComboBox, 1, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(clientStreamsComboBox, 2, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(serverDevicesComboBox, 3, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(serverStreamsComboBox, 4, rowIndex);

                        // Set the selected index and call selected index changed to load the device
                        // stream combo box, we do this after doing all the above because
                        // we are creating devices and streams and if we set selected index
                        // before adding them then an index out of bounds error will be thrown
                        // later on in the underlying framework
                        clientDevicesComboBox.SelectedIndex = clientDeviceIndex == -1 ? 0 : clientDeviceIndex;
                        serverDevicesComboBox.SelectedIndex = serverDeviceIndex == -1 ? 0 : serverDeviceIndex;

                        rowIndex++;
                    }

                    // RowCount is set after the rows exist so it matches the rows built.
                    mappingsTableLayoutPanel.RowCount = numMappings;
                }

                mappingsTableLayoutPanel.ScrollControlIntoView(firstClientDevicesComboBox);
                // Updated only after the rows have changed, so the next call compares against the
                // panel as it now is.
                previousNumMappings = numMappings;
                mappingsTableLayoutPanel.ResumeLayout(true);
            });
        }

        /// <summary>
        /// Private void clientDevicesComboBox_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void clientDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int clientStreamIndex = -1;
            ComboBox deviceComboBox = sender as ComboBox;
            // The digits in the name give the row number. "clientDevices3ComboBox" gives "3", so
            // the stream box is "clientStreams3ComboBox" and the saved mapping is the one at
            // position 2.
            var number = new string(deviceComboBox.Name.Where(char.IsDigit).ToArray());
            string streamComboBox = "clientStreams" + number + "ComboBox";
            var c = Controls.Find(streamComboBox, true);

            // Will only be length of one if the stream device combo box exists
            if (c == null || c.Length == 0)
            {
                return;
            }

            // Get the device
            var device = (deviceComboBox.SelectedItem as ComboBoxItem<Device>).Value;
            //Get the streams combo box
            var streamsComboBox = c[0] as ComboBox;
            // Cleared so choosing another device replaces the streams rather than adding to them.
            streamsComboBox.Items.Clear();

            var streamsList = device.Streams.Values.ToList();
            streamsList.Sort((x, y) => string.Compare(x.Name, y.Name));
            int i = 0;
            foreach (var deviceStream in streamsList)
            {
                // Add the items and bind it to the values
                var sdi = new ComboBoxItem<DeviceStream> { Label = deviceStream.Name, Value = deviceStream };
                streamsComboBox.Items.Add(sdi);
                // Row n preselects the client stream of the n-th saved mapping, matching the
                // pairing used when the row was built.
                if (snapshotToEdit != null && snapshotToEdit.Mappings.Count > int.Parse(number) - 1 &&
                    snapshotToEdit.Mappings.Values.ElementAt(int.Parse(number) - 1).InputClientStream ==
                    deviceStream)
                {
                    clientStreamIndex = i;
                }

                i++;
            }
            // Setting index 0 on an empty box would throw, so a device without streams leaves the
            // box unselected.
            if (streamsComboBox.Items.Count > 0)
            {
                streamsComboBox.SelectedIndex = clientStreamIndex == -1 ? 0 : clientStreamIndex;
            }
            streamsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(streamsComboBox);
        }

        /// <summary>
        /// Private void serverDevicesComboBox_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void serverDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int serverStreamIndex = -1;
            ComboBox deviceComboBox = sender as ComboBox;
            var number = new string(deviceComboBox.Name.Where(char.IsDigit).ToArray());
            string streamComboBox = "serverStreams" + number + "ComboBox";
            var c = Controls.Find(streamComboBox, true);

            // Will only be length of one if the stream device combo box exists
            if (c == null || c.Length == 0)
            {
                return;
            }

            // Get the device
            var device = (deviceComboBox.SelectedItem as ComboBoxItem<Device>).Value;
            //Get the streams combo box
            var streamsComboBox = c[0] as ComboBox;
            streamsComboBox.Items.Clear();

            var streamsList = device.Streams.Values.ToList();
            streamsList.Sort((x, y) => string.Compare(x.Name, y.Name));
            int i = 0;
            foreach (var deviceStream in streamsList)
            {
                // Add the items and bind it to the values
                var sdi = new ComboBoxItem<DeviceStream> {Label = deviceStream.Name, Value = deviceStream};
                streamsComboBox.Items.Add(sdi);
                // Row n preselects the server stream of the n-th saved mapping, matching the
                // pairing used when the row was built.
                if (snapshotToEdit != null && snapshotToEdit.Mappings.Count > int.Parse(number) - 1 &&
                    ((SnapshotServerStreamMapping)snapshotToEdit.Mappings.
                     Values.ElementAt(int.Parse(number) - 1)).ServerStream == deviceStream)
                {
                    serverStreamIndex = i;
                }

                i++;
            }
            if (streamsComboBox.Items.Count > 0)
            {
                streamsComboBox.SelectedIndex = serverStreamIndex == -1 ? 0 : serverStreamIndex;
            }
            streamsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(streamsComboBox);
        }

        /// <summary>
        /// Private void deleteCheckBox_CheckedChanged
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The button is enabled as soon as one box is checked. With an empty list the loop
            // does not run and the button keeps its current state.
            foreach (var row in deleteRowCheckBoxes)
            {
                // If any one of them is checked enable else disable
                if (row.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return;
                }
                deleteSelectedButton.Enabled = false;
            }
        }

        /// <summary>
        /// Private void deleteSelectedButton_Click
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            if (snapshotToEdit == null)
            {
                return;
            }

            // At least one row must always remain.
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only server stream definition.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var offset = 0;
            // Delete each row that is checked
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                // Each removal shifts later mappings down one position, so row i now lines up with
                // position i - offset. With rows 0 and 2 checked, position 0 is removed first, and
                // row 2 then removes position 1.
                if (deleteRowCheckBoxes[i].Checked && snapshotToEdit.Mappings.Count > (i - offset))
                {
                    // Delete blind because we know that i minus the removed rows lines up with the mappings
                    var key = snapshotToEdit.Mappings.ElementAt(i - offset).Key;
                    snapshotToEdit.Mappings.TryRemove(key, out _);
                    offset++;
                }
            }

            // The rows are built again from the remaining mappings, as the kept rows would otherwise
            // show the selections of the rows that were in their places.
            for (; previousNumMappings > 0; previousNumMappings--)
            {
                mappingsTableLayoutPanel.RemoveTableLayoutRow(previousNumMappings - 1);
            }
            deleteRowCheckBoxes.Clear();

            // Set the number of mappings to a new value
            numberOfServerStreamMappingsNumericUpDown.Value =
                snapshotToEdit.Mappings.Count == 0 ? 1 : snapshotToEdit.Mappings.Count;

            // Update the UI now
            UpdateServerStreamMappingsPanel((int)numberOfServerStreamMappingsNumericUpDown.Value);
        }

        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown focusedNumericUpDown = (NumericUpDown)sender;

            // Don't let the wheel scroll up or down we'll handle it ourselves
            ((HandledMouseEventArgs)e).Handled = true;

            // Changes the value of numericup on mouse wheel
            decimal num = focusedNumericUpDown.Value + (e.Delta > 0 ? focusedNumericUpDown.Increment : -focusedNumericUpDown.Increment);
            // Value throws when set outside Minimum and Maximum, so the new value is clamped
            // first.
            focusedNumericUpDown.Value = Math.Max(focusedNumericUpDown.Minimum, Math.Min(num, focusedNumericUpDown.Maximum));
        }

        /// <summary>
        /// Private void numberOfServerStreamMappingsNumericUpDown_KeyUp
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void numberOfServerStreamMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // Value is a decimal. A value with a fractional part fails this parse and is ignored.
            if (!int.TryParse(numberOfServerStreamMappingsNumericUpDown.Value.ToString(), out int num))
            {
                return;
            }
            UpdateServerStreamMappingsPanel(num);
        }

        /// <summary>
        /// Private void numberOfServerStreamMappingsNumericUpDown_Enter
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void numberOfServerStreamMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selecting all the text on entry lets typed digits replace the count instead of
            // adding to it.
            numberOfServerStreamMappingsNumericUpDown.
                Select(0, numberOfServerStreamMappingsNumericUpDown.Text.Length);
        }

        /// <summary>
        /// Private void windowSecondsTextBox_Enter
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void windowSecondsTextBox_Enter(object sender, EventArgs e)
        {
            // If the placeholder is the text then clear it and make the color black
            if (windowSecondsTextBox.Text == c_windowSecondsPlaceholder)
            {
                // Only the exact placeholder is cleared, so any real value the user typed stays.
                windowSecondsTextBox.Text = string.Empty;
                windowSecondsTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Private void windowSecondsTextBox_Leave
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void windowSecondsTextBox_Leave(object sender, EventArgs e)
        {
            // If the text is empty then fill it with the placeholder, change colors as well
            if (windowSecondsTextBox.Text == string.Empty)
            {
                // An empty box goes back to the gray placeholder, which the uint parse in
                // ControlsCompleted rejects.
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Private void atRadioButton_CheckedChanged
        /// </summary>
        /// <param name="sender">Object type</param>
        /// <param name="e">Event Arguments</param>
        private void atRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // If the window type to use is AtTime you don't need a val here
            if (atRadioButton.Checked)
            {
                // The At window always uses 0 seconds, so the box is filled and locked.
                windowSecondsTextBox.Text = "0";
                windowSecondsTextBox.ForeColor = Color.Black;
                windowSecondsTextBox.Enabled = false;
            }
            else
            {
                // This also runs when At is unchecked by choosing Before or After. Any earlier
                // seconds value is replaced by the placeholder and must be entered again.
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
                windowSecondsTextBox.Enabled = true;
            }
        }
        #endregion

        #region Designer

        private IContainer components;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private NumericUpDown numberOfServerStreamMappingsNumericUpDown;
        private Button deleteSelectedButton;
        private Label inputDeviceLabel;
        private Label inputStreamLabel;
        private Label outputDeviceLabel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel mappingsTableLayoutPanel;
        private Label outputStreamLabel;
        private RadioButton beforeRadioButton;
        private RadioButton afterRadioButton;
        private TextBox windowSecondsTextBox;
        private RadioButton atRadioButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            atRadioButton = new RadioButton();
            windowSecondsTextBox = new TextBox();
            mappingsTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            deleteSelectedButton = new Button();
            numberOfServerStreamMappingsNumericUpDown = new NumericUpDown();
            beforeRadioButton = new RadioButton();
            inputDeviceLabel = new Label();
            inputStreamLabel = new Label();
            outputDeviceLabel = new Label();
            outputStreamLabel = new Label();
            afterRadioButton = new RadioButton();
            noFlickerTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)numberOfServerStreamMappingsNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            noFlickerTableLayoutPanel.ColumnCount = 6;
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            noFlickerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            noFlickerTableLayoutPanel.Controls.Add(atRadioButton, 2, 1);
            noFlickerTableLayoutPanel.Controls.Add(windowSecondsTextBox, 3, 0);
            noFlickerTableLayoutPanel.Controls.Add(mappingsTableLayoutPanel, 0, 4);
            noFlickerTableLayoutPanel.Controls.Add(deleteSelectedButton, 1, 0);
            noFlickerTableLayoutPanel.Controls.Add(numberOfServerStreamMappingsNumericUpDown, 4, 0);
            noFlickerTableLayoutPanel.Controls.Add(beforeRadioButton, 2, 0);
            noFlickerTableLayoutPanel.Controls.Add(inputDeviceLabel, 1, 3);
            noFlickerTableLayoutPanel.Controls.Add(inputStreamLabel, 2, 3);
            noFlickerTableLayoutPanel.Controls.Add(outputDeviceLabel, 3, 3);
            noFlickerTableLayoutPanel.Controls.Add(outputStreamLabel, 4, 3);
            noFlickerTableLayoutPanel.Controls.Add(afterRadioButton, 2, 2);
            noFlickerTableLayoutPanel.Dock = DockStyle.Fill;
            noFlickerTableLayoutPanel.Location = new Point(0, 0);
            noFlickerTableLayoutPanel.Margin = new Padding(4, 4, 4, 4);
            noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            noFlickerTableLayoutPanel.RowCount = 5;
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7F));
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7F));
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 7F));
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9F));
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 70F));
            noFlickerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            noFlickerTableLayoutPanel.Size = new Size(667, 382);
            noFlickerTableLayoutPanel.TabIndex = 25;
            // 
            // atRadioButton
            // 
            atRadioButton.AutoSize = true;
            atRadioButton.Location = new Point(187, 30);
            atRadioButton.Margin = new Padding(4, 4, 4, 4);
            atRadioButton.Name = "atRadioButton";
            atRadioButton.Size = new Size(38, 18);
            atRadioButton.TabIndex = 43;
            atRadioButton.Text = "At";
            atRadioButton.UseVisualStyleBackColor = true;
            atRadioButton.CheckedChanged += atRadioButton_CheckedChanged;
            // 
            // windowSecondsTextBox
            // 
            windowSecondsTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            windowSecondsTextBox.Location = new Point(337, 28);
            windowSecondsTextBox.Margin = new Padding(4, 4, 4, 4);
            windowSecondsTextBox.Name = "windowSecondsTextBox";
            noFlickerTableLayoutPanel.SetRowSpan(windowSecondsTextBox, 3);
            windowSecondsTextBox.Size = new Size(142, 22);
            windowSecondsTextBox.TabIndex = 41;
            windowSecondsTextBox.Enter += windowSecondsTextBox_Enter;
            windowSecondsTextBox.Leave += windowSecondsTextBox_Leave;
            // 
            // mappingsTableLayoutPanel
            // 
            mappingsTableLayoutPanel.AutoScroll = true;
            mappingsTableLayoutPanel.AutoSize = true;
            mappingsTableLayoutPanel.ColumnCount = 6;
            noFlickerTableLayoutPanel.SetColumnSpan(mappingsTableLayoutPanel, 6);
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5F));
            mappingsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            mappingsTableLayoutPanel.Dock = DockStyle.Fill;
            mappingsTableLayoutPanel.Location = new Point(0, 112);
            mappingsTableLayoutPanel.Margin = new Padding(0);
            mappingsTableLayoutPanel.Name = "mappingsTableLayoutPanel";
            mappingsTableLayoutPanel.RowCount = 1;
            mappingsTableLayoutPanel.RowStyles.Add(new RowStyle());
            mappingsTableLayoutPanel.Size = new Size(667, 270);
            mappingsTableLayoutPanel.TabIndex = 37;
            // 
            // deleteSelectedButton
            // 
            deleteSelectedButton.Anchor = AnchorStyles.None;
            deleteSelectedButton.Enabled = false;
            deleteSelectedButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            deleteSelectedButton.Location = new Point(52, 23);
            deleteSelectedButton.Margin = new Padding(4, 4, 4, 4);
            deleteSelectedButton.Name = "deleteSelectedButton";
            noFlickerTableLayoutPanel.SetRowSpan(deleteSelectedButton, 3);
            deleteSelectedButton.Size = new Size(112, 31);
            deleteSelectedButton.TabIndex = 36;
            deleteSelectedButton.Text = "Delete Selected";
            deleteSelectedButton.UseVisualStyleBackColor = true;
            deleteSelectedButton.Click += deleteSelectedButton_Click;
            // 
            // numberOfServerStreamMappingsNumericUpDown
            // 
            numberOfServerStreamMappingsNumericUpDown.Anchor = AnchorStyles.None;
            numberOfServerStreamMappingsNumericUpDown.Location = new Point(502, 28);
            numberOfServerStreamMappingsNumericUpDown.Margin = new Padding(4, 4, 4, 4);
            numberOfServerStreamMappingsNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numberOfServerStreamMappingsNumericUpDown.Name = "numberOfServerStreamMappingsNumericUpDown";
            noFlickerTableLayoutPanel.SetRowSpan(numberOfServerStreamMappingsNumericUpDown, 3);
            numberOfServerStreamMappingsNumericUpDown.Size = new Size(112, 22);
            numberOfServerStreamMappingsNumericUpDown.TabIndex = 34;
            numberOfServerStreamMappingsNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numberOfServerStreamMappingsNumericUpDown.ValueChanged += numberOfServerStreamMappingsNumericUpDown_ValueChanged;
            numberOfServerStreamMappingsNumericUpDown.Enter += numberOfServerStreamMappingsNumericUpDown_Enter;
            numberOfServerStreamMappingsNumericUpDown.KeyUp += numberOfServerStreamMappingsNumericUpDown_KeyUp;
            // 
            // beforeRadioButton
            // 
            beforeRadioButton.AutoSize = true;
            beforeRadioButton.Checked = true;
            beforeRadioButton.Location = new Point(187, 4);
            beforeRadioButton.Margin = new Padding(4, 4, 4, 4);
            beforeRadioButton.Name = "beforeRadioButton";
            beforeRadioButton.Size = new Size(66, 18);
            beforeRadioButton.TabIndex = 39;
            beforeRadioButton.TabStop = true;
            beforeRadioButton.Text = "Before";
            beforeRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputDeviceLabel
            // 
            inputDeviceLabel.Anchor = AnchorStyles.Left;
            inputDeviceLabel.AutoSize = true;
            inputDeviceLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            inputDeviceLabel.Location = new Point(33, 88);
            inputDeviceLabel.Margin = new Padding(0);
            inputDeviceLabel.Name = "inputDeviceLabel";
            inputDeviceLabel.Size = new Size(81, 13);
            inputDeviceLabel.TabIndex = 15;
            inputDeviceLabel.Text = "Client device";
            inputDeviceLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // inputStreamLabel
            // 
            inputStreamLabel.Anchor = AnchorStyles.Left;
            inputStreamLabel.AutoSize = true;
            inputStreamLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            inputStreamLabel.Location = new Point(183, 88);
            inputStreamLabel.Margin = new Padding(0);
            inputStreamLabel.Name = "inputStreamLabel";
            inputStreamLabel.Size = new Size(80, 13);
            inputStreamLabel.TabIndex = 16;
            inputStreamLabel.Text = "Client stream";
            inputStreamLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // outputDeviceLabel
            // 
            outputDeviceLabel.Anchor = AnchorStyles.Left;
            outputDeviceLabel.AutoSize = true;
            outputDeviceLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            outputDeviceLabel.Location = new Point(333, 88);
            outputDeviceLabel.Margin = new Padding(0);
            outputDeviceLabel.Name = "outputDeviceLabel";
            outputDeviceLabel.Size = new Size(86, 13);
            outputDeviceLabel.TabIndex = 17;
            outputDeviceLabel.Text = "Server device";
            outputDeviceLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // outputStreamLabel
            // 
            outputStreamLabel.Anchor = AnchorStyles.Left;
            outputStreamLabel.AutoSize = true;
            outputStreamLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            outputStreamLabel.Location = new Point(483, 88);
            outputStreamLabel.Margin = new Padding(0);
            outputStreamLabel.Name = "outputStreamLabel";
            outputStreamLabel.Size = new Size(85, 13);
            outputStreamLabel.TabIndex = 38;
            outputStreamLabel.Text = "Server stream";
            outputStreamLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // afterRadioButton
            // 
            afterRadioButton.AutoSize = true;
            afterRadioButton.Location = new Point(187, 56);
            afterRadioButton.Margin = new Padding(4, 4, 4, 4);
            afterRadioButton.Name = "afterRadioButton";
            afterRadioButton.Size = new Size(53, 18);
            afterRadioButton.TabIndex = 40;
            afterRadioButton.Text = "After";
            afterRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddOrEditSnapshotServerStreamsPage
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(noFlickerTableLayoutPanel);
            Margin = new Padding(4, 4, 4, 4);
            Name = "AddOrEditSnapshotServerStreamsPage";
            Size = new Size(667, 382);
            noFlickerTableLayoutPanel.ResumeLayout(false);
            noFlickerTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)numberOfServerStreamMappingsNumericUpDown).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
