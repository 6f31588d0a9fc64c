using System;
using System.Linq;
using System.Windows.Forms;
using rIoTShared.RestApi;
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
    /// Adding or Editing a snapshot that deals with REST endpoint mappings
    /// </summary>
    public partial class AddOrEditSnapshotRestEndpointsPage : WizardPage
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
        /// This is set when the wizard is finished and the ValidateChildren() gets called. Then the save function can save the results of this new snapshot
        /// </summary>
        private Snapshot newSnapshot;
        /// <summary>
        /// The previous amount of mappings since we last added/removed a row
        /// </summary>
        private int previousNumMappings;
        /// <summary>
        /// The row index we are currently at
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// The running list of delete row check boxes
        /// </summary>
        private List<CheckBox> deleteRowCheckBoxes;
        /// <summary>
        /// The placeholder text for the windows seconds
        /// </summary>
        private const string c_windowSecondsPlaceholder = "Time (sec)";
        #endregion

        #region Constructors

        /// <summary>
        /// A wizard page to handle user input and instantiate a REST endpoint style snapshot
        /// </summary>
        /// <param name="_snapshotIndex">the snapshot index, for anming of the created snapshot</param>
        /// <param name="_snapshotGroupToEdit">the snapshot group being edited, if this is null, then we are creating one anew</param>
        public AddOrEditSnapshotRestEndpointsPage(int _snapshotIndex, SnapshotGroup _snapshotGroupToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            snapshotIndex = _snapshotIndex;

            // Edit mode is chosen by exact name match, e.g. index 7 gives "REST Endpoint 007".
            // With no group or no match, snapshotToEdit stays null and the page runs in add mode.
            string snapshotName = "REST Endpoint " + snapshotIndex.ToString("000");
            if (_snapshotGroupToEdit != null &&
                _snapshotGroupToEdit.Snapshots.Values.Any(s => s.Name == snapshotName))
            {
                // If several snapshots share the name, the first one found is edited.
                snapshotToEdit = _snapshotGroupToEdit.Snapshots.Values.First(s => s.Name == snapshotName);
            }

            deleteSelectedButton.Visible = false;

            numberOfRestEndpointMappingsNumericUpDown.MouseWheel += new MouseEventHandler(ScrollHandlerFunction);

            ToolTip = @"Add as many REST endpoint snapshot mappings to the created snapshot group as you wish.";
        }
        #endregion

        #region Wizard Page Methods

        /// <summary>
        /// This function gets called when the page is loaded, here is where all the UI scraping happens,
        /// if you have pre-loaded UI components, this is where you'd set their member variables to the 
        /// data you scraped out of the Settings structure.
        /// </summary>
        override public void LoadPage()
        {
            string prefix = snapshotToEdit == null ? @"Add " : @"Edit ";
            // snapshotIndex is zero-based, so index 0 shows "Snapshot 1", while the lookup name
            // above uses the raw index.
            ExplorerForm.Wizard.Text = prefix + @"REST Endpoint Snapshot " + (snapshotIndex + 1).ToString();

            if (snapshotToEdit != null)
            {
                // The radio buttons are set before the text box on purpose. Checking or unchecking
                // At runs atRadioButton_CheckedChanged, which overwrites the text with "0" or the
                // placeholder, so the saved seconds must be written afterwards.
                beforeRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.Before;
                atRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.At;
                afterRadioButton.Checked = snapshotToEdit.WindowType == SnapshotWindowType.After;
                windowSecondsTextBox.Text = snapshotToEdit.WindowSeconds.ToString();

                numberOfRestEndpointMappingsNumericUpDown.Value = snapshotToEdit.Mappings.Count == 0 ? 1 : snapshotToEdit.Mappings.Count;
            }
            else
            {
                // Only an empty box gets the placeholder, so text typed before leaving and
                // revisiting the page is kept.
                if (string.IsNullOrEmpty(windowSecondsTextBox.Text))
                {
                    windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                    windowSecondsTextBox.ForeColor = Color.Gray;
                }
            }

            // If setting Value above already raised ValueChanged, previousNumMappings now equals
            // this count and no rows are added. Otherwise this call builds the first rows, since
            // the designer's Value of 1 raises no change event.
            UpdateRestEndpointMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// This gets called when the wizard is finished and the Wizard Pages get the ValidateChildren() function called on them, you
        /// can do error checking, and pass back false if there is a problem, setting the ValidationMessage for the wizard to your liking
        /// </summary>
        /// <returns></returns>
        override public bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            uint ws;
            // The placeholder text, an empty box and negative numbers all fail this parse, so a
            // number must be typed or forced to "0" by At.
            if (!uint.TryParse(windowSecondsTextBox.Text, out ws))
            {
                ValidationMessage = "Please enter a positive number for the window seconds.";
                return false;
            }

            // Before is the fallback. The three radio buttons share one container, so at most one
            // of At or After is checked.
            SnapshotWindowType windowType = SnapshotWindowType.Before;
            if (atRadioButton.Checked)
            {
                windowType = SnapshotWindowType.At;
            }

            if (afterRadioButton.Checked)
            {
                windowType = SnapshotWindowType.After;
            }

            // A fresh snapshot with an empty mapping dictionary is built on every call, so
            // repeated Finish attempts do not accumulate mappings.
            newSnapshot = new Snapshot(Snapshot.CreateSnapshotName(snapshotIndex, MappingType.RestEndpoint), SnapshotGroupProps.SnapshotGroup, windowType, int.Parse(windowSecondsTextBox.Text), MappingType.RestEndpoint, new ConcurrentDictionary<string, SnapshotMappingBase>());

            //look through the mappings and make sure at least one is completed, or else bail
            Device clientDevice = null;
            DeviceStream clientStream = null;

            string templateDescription = null;
            RestEndpoint restEndpoint = null;

            //parse through the various mapping controls
            int rowIndex = -1;
            // Controls are added row by row, five per row, so the first combo box seen with a new
            // row number marks the start of that row. All four combo boxes of the row are then
            // fetched by name. Names are 1-based, so row 0 reads "clientDevices1ComboBox". The
            // local rowIndex here hides the field of the same name.
            foreach (Control c in mappingsTableLayoutPanel.Controls)
            {
                if (c.GetType() != typeof(ComboBox)) continue;
                int currRow = mappingsTableLayoutPanel.GetRow(c);
                
                if (rowIndex != currRow)
                {
                    rowIndex = currRow;
                    //we have hit a row boundary, therefore, lets make sure we can create a mapping out of the previous row if possible so we don't waste time
                    //parse out the numbers out of the combo box names for indexing into the lists if the combobox controls are properly filled with data

                    //find the client devices combo box in this row
                    ComboBox cd = (ComboBox)this.Controls.Find("clientDevices" + (rowIndex + 1) + "ComboBox", true).First();
                    clientDevice = cd != null ? ((ComboBoxItem<Device>)cd.SelectedItem).Value : null;

                    ComboBox css = (ComboBox)this.Controls.Find("clientStreams" + (rowIndex + 1) + "ComboBox", true).First();
                    clientStream = css != null ? ((ComboBoxItem<DeviceStream>)css.SelectedItem).Value : null;
                    
                    //find the template description combo box in this row
                    ComboBox td = (ComboBox)this.Controls.Find("templateDescriptions" + (rowIndex + 1) + "ComboBox", true).First();
                    templateDescription = td != null ? td.SelectedItem.ToString() : null;

                    //find the REST endpoint combo box in this row
                    ComboBox re = (ComboBox)this.Controls.Find("restEndpoints" + (rowIndex + 1) + "ComboBox", true).First();
                    restEndpoint = re != null ? ((ComboBoxItem<RestEndpoint>)re.SelectedItem).Value : null;

                    // A row becomes a mapping only when all four selections are present.
                    // Incomplete rows are skipped here and only surface through the count check
                    // below.
                    if (clientDevice != null && clientStream != null && templateDescription != null && restEndpoint != null)
                    {
                        // The uniqueness key is device, stream and endpoint compared with ==. The
                        // template description is not part of it.
                        if (newSnapshot.Mappings.Values.Any(((m) => m.InputClientDevice == clientDevice && m.InputClientStream == clientStream && ((SnapshotRestEndpointMapping)m).RestEndpoint == restEndpoint)))
                        {
                            ValidationMessage = @"Must have unique client stream to REST endpoint mapping definitions.";
                            return false;
                        }

                        SnapshotRestEndpointMapping mapping = new SnapshotRestEndpointMapping(SnapshotRestEndpointMapping.CreateName(newSnapshot, clientDevice, clientStream, restEndpoint), newSnapshot, clientDevice, clientStream, restEndpoint);

                        //Add it to the settings dict
                        newSnapshot.Mappings.TryAdd(mapping.Name, mapping);

                        clientDevice = null;
                        clientStream = null;
                        templateDescription = null;
                        restEndpoint = null;
                    }
                }
            }

            if (newSnapshot.Mappings.Count == 0)
            {
                ValidationMessage = @"You must enter at least one REST endpoint mapping.";
                return false;
            }

            //if we came here with at least one of the mappings filled out, and not all of the mappings rows filled out, warn the user that this will happen.
            if (newSnapshot.Mappings.Count != numberOfRestEndpointMappingsNumericUpDown.Value)
            {
                // The counts differ when some rows were incomplete, e.g. 3 rows with 2 complete.
                // Yes accepts, and only the complete rows are kept in newSnapshot.
                if (MessageBox.Show(this, $@"One or more REST endpoint mappings are not completed, continue anyways?", @"Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    ValidationMessage = @"Not all REST endpoint mappings are completed.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This gets called when the wizard is finished, Save the structure that ControlsFilled() assembled now.
        /// </summary>
        /// <returns></returns>
        override public bool Save()
        {
            // Relies on newSnapshot from the last successful ControlsCompleted. The indexer adds
            // the snapshot or replaces the one under that name.
            SnapshotGroupProps.SnapshotGroup.Snapshots[newSnapshot.Name] = newSnapshot;

            return true;
        }
        #endregion

        #region UI Events

        /// <summary>
        /// Handle a change on the numeric up down control, here for handling snapshot editing, and the
        /// user changing the amount of rows to edit or add.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void numberOfRestEndpointMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateRestEndpointMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// Handle the update of the rows in the mappings panel, 
        /// this gets complicated because of all of the controls we need to add or remove that are interdependent on each other.
        /// </summary>
        /// <param name="numMappings">The number of mappings to display</param>
        private void UpdateRestEndpointMappingsPanel(int numMappings)
        {
            //First check, if we are decreasing the number of rows and we are editing a snapshot, prompt the user to make sure they understand
            //the implications
            if (snapshotToEdit != null && numMappings < snapshotToEdit.Mappings.Count)
            {
                // No is the default button, and any answer but Yes leaves the rows as they are.
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of REST endpoint mappings? If so, click Yes and rows will be removed, the removed rows will not be saved into the snapshot definition until you click Finish though.", "Decrease REST Endpoint Mappings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            // A throwaway combo box keeps ScrollControlIntoView below from getting null when this
            // call builds no row 0, i.e. rows were removed or added after the first.
            ComboBox firstClientDevicesComboBox = new ComboBox();

            // The list is replaced on each call, so it only holds the check boxes created by this
            // call.
            deleteRowCheckBoxes = new List<CheckBox>();

            UtilityMethods.BeginInvokeIfRequired(this, delegate
            {
                mappingsTableLayoutPanel.SuspendLayout();

                //did we decrease the total amount needed, then remove the needed amount at the end, if so, much easier than re-adding
                if (previousNumMappings > numMappings)
                {
                    // Rows are removed from the last one backwards, so each index is still valid;
                    // going from 5 to 2 removes indexes 4, 3 and 2.
                    for (int i = previousNumMappings; i > numMappings; i--)
                    {
                        UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, i - 1);
                    }
                }
                else
                {
                    //we are increasing the number of mappings
                    //Mini state machines to assist with loading the previous snapshot info
                    rowIndex = previousNumMappings;

                    //find client device index
                    int clientDeviceIndex = 0;

                    // New rows continue after the existing ones. Going from 2 to 4 builds rows 2
                    // and 3, with controls named "...3..." and "...4...".
                    for (int row = rowIndex; row < numMappings; row++)
                    {
                        //add the delete check box
                        CheckBox deleteCheckBox = new CheckBox
                        {
                            Enabled = snapshotToEdit != null,
                            Name = "delete" + (row + 1) + "CheckBox",
                            Visible = false
                        };
                        deleteCheckBox.CheckedChanged += new EventHandler(deleteCheckBox_CheckedChanged);
                        // Check boxes are created hidden and are enabled only when editing,
                        // matching the hidden Delete Selected button.
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        //add the client devices combo box and populate it
                        ComboBox clientDevicesComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "clientDevices" + (row + 1) + "ComboBox",
                            Sorted = true
                        };

                        //look for index of selected client device at this row
                        Device cd = (snapshotToEdit != null && snapshotToEdit.Mappings.Count > row) ? snapshotToEdit.Mappings.ElementAt(row).Value.InputClientDevice : null;
                        int clientDevicesIndex = -1;
                        List<Device> clientDevices = rIoTConfig.GRef.ClientDeviceList;
                        //itterate through each device, sorted by name, and add if the device has at least one stream defined.
                        clientDevices.Sort(delegate (Device x, Device y)
                        {
                            return string.Compare(x.GetNameWithCategory(), y.GetNameWithCategory());
                        });
                        // The counter advances only for devices that were added, so
                        // clientDevicesIndex is a position in the combo box, not in clientDevices.
                        // Devices without streams are left out so every listed device can fill the
                        // stream column.
                        clientDeviceIndex = 0;
                        foreach (Device client in clientDevices)
                        {
                            //Only add this client if it has streams
                            if (client.Streams.Count > 0)
                            {
                                clientDevicesComboBox.Items.Add(new ComboBoxItem<Device>()
                                {
                                    Label = client.GetNameWithCategory(),
                                    Value = client
                                });

                                //Edit mode, if this is a client device we were looking for, store off its index for setting the selected item to it
                                if (cd != null && client == cd)
                                {
                                    clientDevicesIndex = clientDeviceIndex;
                                }
                                clientDeviceIndex++;
                            }
                        }
                        //set the clientDevicComboBox size to default to the largest of the strings we added above
                        clientDevicesComboBox.DropDownWidth = UtilityMethods.DropDownWidth(clientDevicesComboBox);
                        // This handler fills the row's stream column. It fires when the selection
                        // is set after the row is placed in the panel.
                        clientDevicesComboBox.SelectedIndexChanged += new EventHandler(clientDevicesComboBox_SelectedIndexChanged);
                        if (row == 0)
                        {
                            firstClientDevicesComboBox = clientDevicesComboBox;
                        }

                        //add the client streams combo box and populate it
                        ComboBox clientStreamsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "clientStreams" + (row + 1) + "ComboBox",
                            Sorted = true
                        };

                        //set the clientDevicComboBox size to default to the largest of the strings we added above
                        clientStreamsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(clientStreamsComboBox);

                        //add the template descriptions combo box and populate it
                        ComboBox templateDescriptionsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "templateDescriptions" + (row + 1) + "ComboBox",
                            Sorted = true
                        };

                        //itterate through the list of tempaltes
                        int templateDescriptionsIndex = -1;
                        //populate the path vars with all of the various combinations of the rest template stuffz.
                        List<String> templates = RestGeneral.TemplateList.ToList();
                        templates.Sort(delegate (string x, string y)
                        {
                            return string.Compare(x, y);
                        });
                        int templateIndex = 0;
                        foreach (String templateDescription in templates)
                        {
                            //Only insert this template description if it actually has a REST endpoint associated with it
                            if (rIoTConfig.GRef.RestEndpointList.Any((re) => re.RestMapTemplate.Description == templateDescription))
                            {
                                templateDescriptionsComboBox.Items.Add(templateDescription);

                                //if we are editing a snapshot, look to preset the combo booses to the configs of the saved mappings
                                if (snapshotToEdit != null && (snapshotToEdit.Mappings.Count > row))
                                {
                                    //Parse all the mappings to look for what we want to set
                                    if (templateDescription == ((SnapshotRestEndpointMapping)snapshotToEdit.Mappings.ElementAt(row).Value).RestEndpoint.RestMapTemplate.Description)
                                    {
                                        // In edit mode rows are matched to saved mappings by
                                        // enumeration position of snapshotToEdit.Mappings, so row
                                        // n preselects from the nth mapping.
                                        templateDescriptionsIndex = templateIndex;
                                    }
                                }
                                templateIndex++;
                            }
                        }
                        //set the templateDescriptionsCombox size to default to the largest of the strings we added above
                        templateDescriptionsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(templateDescriptionsComboBox);
                        templateDescriptionsComboBox.SelectedIndexChanged += new EventHandler(templateDescriptionsComboBox_SelectedIndexChanged);

                        //add the rest endpoints combo box and populate and initially fill it with rest endpoints associated with the first template description
                        ComboBox restEndpointsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "restEndpoints" + (row + 1) + "ComboBox"

                        };

                        //set the restEndpointComboBox size to default to the largest of the strings we added above
                        restEndpointsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(restEndpointsComboBox);

                        //Create rows
                        this.mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                        //keep track of the combo boxes in the controls list for use later
                        this.mappingsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        // Columns 0 to 4 hold check box, device, stream, template and endpoint,
                        // and column 5 stays empty. Adding them in row order is what the
                        // row-boundary scan in ControlsCompleted relies on.
                        this.mappingsTableLayoutPanel.Controls.Add(clientDevicesComboBox, 1, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(clientStreamsComboBox, 2, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(templateDescriptionsComboBox, 3, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(restEndpointsComboBox, 4, rowIndex);


                        //set the typically selected combo items
                        if (clientDevicesComboBox.Items.Count > 0)
                        {
                            clientDevicesComboBox.SelectedIndex = clientDevicesIndex == -1 ? 0 : clientDevicesIndex;
                        }
                        // Selections are set only after the row's controls are in the panel. The
                        // SelectedIndexChanged handlers find the stream and endpoint combo boxes
                        // by name with Controls.Find and return early if they are not there yet.
                        // Setting the index is what fills those two combo boxes, and -1 falls back
                        // to the first entry.
                        if (templateDescriptionsComboBox.Items.Count > 0)
                        {
                            templateDescriptionsComboBox.SelectedIndex = templateDescriptionsIndex == -1 ? 0 : templateDescriptionsIndex;
                        }

                        rowIndex++;
                    }

                    mappingsTableLayoutPanel.RowCount = numMappings;
                }
                mappingsTableLayoutPanel.ScrollControlIntoView(firstClientDevicesComboBox);

                // Recorded inside the delegate after the rows exist. The next call adds or removes
                // rows relative to this count.
                previousNumMappings = numMappings;

                mappingsTableLayoutPanel.ResumeLayout(true);

            });
        }

        /// <summary>
        /// Handle the selection of a new client device
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void clientDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int clientStreamIndex = -1;

            ComboBox clientDevicesComboBox = sender as ComboBox;

            //Parse out the numbers that the combo box corresponds to, this is its row index
            string numStr = new string(clientDevicesComboBox.Name.Where(char.IsDigit).ToArray());

            string findString = "clientStreams" + numStr + "ComboBox";
            Control[] clientStreamComboBoxArray = this.Controls.Find(findString, true);

            // Find returns an empty array while the stream combo box is not yet in the panel, and
            // the handler then does nothing.
            if (clientStreamComboBoxArray == null || clientStreamComboBoxArray.Length == 0)
            {
                return;
            }

            //find Device
            Device cd = ((ComboBoxItem<Device>)clientDevicesComboBox.SelectedItem).Value;

            //find the combobox thats the device streams
            ComboBox clientStreamsComboBox = (clientStreamComboBoxArray[0] as ComboBox);
            clientStreamsComboBox.Items.Clear();

            List<DeviceStream> streams = cd.Streams.Values.ToList();
            streams.Sort(delegate (DeviceStream x, DeviceStream y)
            {
                return string.Compare(x.Name, y.Name);
            });

            int clientStreamsComboBoxIndex = 0;
            foreach (DeviceStream ds in streams)
            {
                ComboBoxItem<DeviceStream> stream = new ComboBoxItem<DeviceStream>();
                stream.Label = ds.Name;
                stream.Value = ds;

                clientStreamsComboBox.Items.Add(stream);

                //if we are editing a snapshot, look to preset the combo booses to the configs of the saved mappings
                if (snapshotToEdit != null && snapshotToEdit.Mappings.Count > int.Parse(numStr) - 1)
                {
                    //Parse all the mappings to look for what we want to set
                    if (snapshotToEdit.Mappings.Values.ElementAt(int.Parse(numStr) - 1).InputClientStream == ds)
                    {
                        clientStreamIndex = clientStreamsComboBoxIndex;
                    }
                }
                clientStreamsComboBoxIndex++;
            }

            //set the clientDevicComboBox size to default to the largest of the strings we added above
            if (clientStreamsComboBox.Items.Count > 0)
            {
                // Selection is only set when items exist, since SelectedIndex 0 on an empty combo
                // box throws. With no saved match the first stream is chosen.
                clientStreamsComboBox.SelectedIndex = clientStreamIndex == -1 ? 0 : clientStreamIndex;
            }
            // The width is recomputed here because the row builder measured this combo box while
            // it was still empty.
            clientStreamsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(clientStreamsComboBox);
        }

        /// <summary>
        /// Handle the selection of a template description 
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void templateDescriptionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int restEndpointComboBoxIndex = -1;

            ComboBox templateDescriptionsComboBox = sender as ComboBox;

            //Parse out the numbers that the combo box corresponds to, this is its row index
            string numStr = new string(templateDescriptionsComboBox.Name.Where(char.IsDigit).ToArray());

            string findString = "restEndpoints" + numStr + "ComboBox";
            Control[] restEndpointsComboBoxArray = this.Controls.Find(findString, true);

            if (restEndpointsComboBoxArray == null || restEndpointsComboBoxArray.Length == 0)
            {
                return;
            }

            // retrieve list of REST endpoints that match the selected template
            string templateDescriptionChosen = templateDescriptionsComboBox.SelectedItem.ToString();

            // Only endpoints whose template description equals the selected text are offered,
            // sorted by their displayed label.
            List<RestEndpoint> restEndpointMatchingTemplateDescription = rIoTConfig.GRef.RestEndpointList.Where(re => re.RestMapTemplate.Description == templateDescriptionChosen).ToList();
            //sort
            restEndpointMatchingTemplateDescription.Sort(delegate (RestEndpoint x, RestEndpoint y)
            {
                return string.Compare(x.GetNameWithTemplate(), y.GetNameWithTemplate());
            });


            //find the combobox thats the columns
            ComboBox restEndpointsComboBox = (restEndpointsComboBoxArray[0] as ComboBox);
            restEndpointsComboBox.Items.Clear();

            int restEndpointsComboBoxIndex = 0;//start from the first combo box which actually has items
            foreach (RestEndpoint re in restEndpointMatchingTemplateDescription)
            {
                ComboBoxItem<RestEndpoint> restEndpoint = new ComboBoxItem<RestEndpoint>();
                restEndpoint.Label = re.GetNameWithTemplate();
                restEndpoint.Value = re;
                restEndpointsComboBox.Items.Add(restEndpoint);

                //if we are editing a snapshot, look to preset the combo booses to the configs of the saved mappings
                if (snapshotToEdit != null && (snapshotToEdit.Mappings.Count > int.Parse(numStr) - 1))
                {
                    //Parse all the mappings to look for what we want to set
                    if (((SnapshotRestEndpointMapping)snapshotToEdit.Mappings.Values.ElementAt(int.Parse(numStr) - 1)).RestEndpoint == re)
                    {
                        restEndpointComboBoxIndex = restEndpointsComboBoxIndex;
                    }
                }
                restEndpointsComboBoxIndex++;
            }
            //set the clientDevicComboBox size to default to the largest of the strings we added above
            if (restEndpointsComboBox.Items.Count > 0)
            {
                restEndpointsComboBox.SelectedIndex = restEndpointComboBoxIndex == -1 ? 0 : restEndpointComboBoxIndex;
            }
            restEndpointsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(restEndpointsComboBox);
        }

        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            //enable the delete button if one of the rows is checked on
            foreach (CheckBox deleteRowCheckBox in deleteRowCheckBoxes)
            {
                // Any checked box enables the button and ends the scan. With an empty list the
                // button state is left unchanged.
                if (deleteRowCheckBox.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return;
                }
                deleteSelectedButton.Enabled = false;

            }
        }

        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            // Deleting works only in edit mode, and it removes entries from
            // snapshotToEdit.Mappings directly rather than from newSnapshot.
            if (snapshotToEdit == null)
            {
                return;
            }

            //if we are trying to delete the last available mapping, let us know we cant delete the last one
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only REST endpoint definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int checkedCount = 0;
            // Each removal shifts the later mappings down one position, so the index is reduced by
            // the number already removed. With the first and third rows checked, i = 0 removes
            // position 0, then i = 2 removes position 1, which is the original third mapping.
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                if (deleteRowCheckBoxes[i].Checked && snapshotToEdit.Mappings.Count > (i - checkedCount))
                {
                    string nameSelected = snapshotToEdit.Mappings.ElementAt(i - checkedCount).Key;
                    SnapshotMappingBase removed;
                    snapshotToEdit.Mappings.TryRemove(nameSelected, out removed);
                    checkedCount++;
                }
            }

            //make sure if we remove at least one from the list that the parent snapshot present actually gets a face lift
            numberOfRestEndpointMappingsNumericUpDown.Value = snapshotToEdit.Mappings.Count == 0 ? 1 : snapshotToEdit.Mappings.Count;

            // Setting Value above raises ValueChanged only when the number changes. When
            // previousNumMappings already equals the count, this call adds or removes no rows.
            UpdateRestEndpointMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
        }

        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown N_UpDn = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;
            decimal newValue = N_UpDn.Value + (e.Delta > 0 ? N_UpDn.Increment : -N_UpDn.Increment);
            // Clamped to the designer range, so with Value 1 and Minimum 1, scrolling down stays
            // at 1. Assigning a different Value raises ValueChanged, which rebuilds the rows.
            N_UpDn.Value = Math.Max(N_UpDn.Minimum, Math.Min(newValue, N_UpDn.Maximum));
        }

        /// <summary>
        /// Handle the case when a value is put into the numeric up/down manually
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">key args</param>
        private void numberOfRestEndpointMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int newVal;
            // Value is a decimal with no decimal places, so its text parses as an int, e.g. 4
            // gives "4". An unchanged count adds and removes no rows, so rebuilding here as well
            // as on ValueChanged is harmless.
            if (!int.TryParse(numberOfRestEndpointMappingsNumericUpDown.Value.ToString(), out newVal))
            {
                return;
            }

            UpdateRestEndpointMappingsPanel(newVal);
        }

        private void numberOfRestEndpointMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selecting all text on entry lets a typed number replace the current one.
            numberOfRestEndpointMappingsNumericUpDown.Select(0, numberOfRestEndpointMappingsNumericUpDown.Text.Length);
        }

        /// <summary>
        /// This textbox has a placeholder when the user hasn't entered anything, effectively giving the user an idea of what to put in there, this
        /// function handles the enter event to make the font color black so they can enter whatever they wish.
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void windowSecondsTextBox_Enter(object sender, EventArgs e)
        {
            // Only the exact placeholder is cleared, so real input survives re-entering the box.
            if (windowSecondsTextBox.Text == c_windowSecondsPlaceholder)
            {
                windowSecondsTextBox.Text = string.Empty;
                windowSecondsTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Similar to windowSecondsTextBox_Enter() in this way, this function uses the leave event handler to change the window seconds
        /// text box back into a gray placeholder when it was left empty
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void windowSecondsTextBox_Leave(object sender, EventArgs e)
        {
            if (windowSecondsTextBox.Text == string.Empty)
            {
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// This callback is specifically for when the user chooses "At" as their radio box "down window type", when they pick this,
        /// we need to disable the window secs text box as the two are mutually exclusive
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event args</param>
        private void atRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (atRadioButton.Checked)
            {
                // At means no window, so "0" is forced and the box disabled. "0" still passes the
                // unsigned parse in ControlsCompleted.
                windowSecondsTextBox.Text = "0";
                windowSecondsTextBox.ForeColor = Color.Black;
                windowSecondsTextBox.Enabled = false;
            }
            else
            {
                // Leaving At puts the placeholder back, which fails validation until a number is
                // typed.
                windowSecondsTextBox.Text = c_windowSecondsPlaceholder;
                windowSecondsTextBox.ForeColor = Color.Gray;
                windowSecondsTextBox.Enabled = true;
            }
        }
        #endregion
    }
}
