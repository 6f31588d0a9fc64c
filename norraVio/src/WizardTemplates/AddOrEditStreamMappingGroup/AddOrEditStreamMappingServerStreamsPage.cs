/*
 * Lets the user build the server stream mappings of a stream mapping group as a grid of rows. Each
 * row holds a hidden delete checkbox, a server device combo, a server stream combo and an event
 * criteria combo, and the row count follows the numeric up-down. LoadPage builds the first rows,
 * and UpdateMappingsPanel adds rows at the end or removes rows queued in deletedRowIndices.
 * Picking a device fills that row's stream combo, which it finds by the row number in the control
 * names. ControlsCompleted reads every row into newMappingsSmg, and Save then swaps those mappings
 * into the shared StreamMappingGroupProps group, so ControlsCompleted must run before Save.
 */
using NoFlickerTableLayoutPanel;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static rIoTShared.EventCriteria.EventCriteriaBase;
using EventCriteria = rIoTShared.EventCriteria;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    public partial class AddOrEditStreamMappingServerStreamsPage : WizardPage
    {
        /// <summary>
        /// Server stream mappings of the group being edited, in GetMappings order, or null when
        /// adding; row i is prefilled from element i, and rows removed in edit mode are removed
        /// from this list too.
        /// </summary>
        private List<ServerStreamMapping> ssmToEdit;
        /// <summary>
        /// Makes LoadPage build rows only on the first visit, so returning to the page keeps what
        /// the user entered.
        /// </summary>
        private bool firstLoad = true;

        public AddOrEditStreamMappingServerStreamsPage(StreamMappingGroup _streamMappingGroupToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            if (_streamMappingGroupToEdit != null)
            {
                // Every ServerStream-type mapping is cast to ServerStreamMapping so its device,
                // stream and event criteria can prefill rows.
                ssmToEdit = _streamMappingGroupToEdit.GetMappings(MappingType.ServerStream).ConvertAll(m => (ServerStreamMapping)m);
            }

            // When the group's input client stream is neither Numeric nor CriticalNumeric,
            // numeric-only device categories, numeric streams and numeric-only event criteria are
            // left out of every combo.
            isLeadStreamNumericOnly = (StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.Numeric || StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.CriticalNumeric);

            deleteSelectedButton.Visible = false;
            // The wheel handler replaces the default wheel step with one clamped step per notch.
            numberOfServerStreamMappingsNumericUpDown.MouseWheel += ScrollHandlerFunction;

            ToolTip = "Add as many server stream mappings to the created stream mapping group as you wish.";
        }

        /// <summary>
        /// Built by ControlsCompleted and read by Save; its mappings are re-parented to the shared
        /// group when saved.
        /// </summary>
        private StreamMappingGroup newMappingsSmg;

        public override void LoadPage()
        {
            // UpdateMappingsPanel adds one AutoSize row style for each row it creates.
            mappingsTableLayoutPanel.RowStyles.Clear();
            ExplorerForm.Wizard.Text = (ssmToEdit == null) ? "Add Server Stream Mappings" : "Edit Server Stream Mappings";
            if (firstLoad)
            {
                // Setting Value raises ValueChanged, which builds the rows; with zero or one
                // existing mapping the value stays at its minimum 1, no event fires, and the panel
                // is built directly. Example: 3 existing mappings set Value to 3, and
                // UpdateMappingsPanel(3) builds rows 0 to 2 because previousNumMappings is still
                // 0.
                if (ssmToEdit != null && ssmToEdit.Count > 1)
                {
                    numberOfServerStreamMappingsNumericUpDown.Value = ssmToEdit.Count;
                }
                else
                {
                    UpdateMappingsPanel((int)numberOfServerStreamMappingsNumericUpDown.Value);
                }
                firstLoad = false;
            }
        }

        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // A fresh group copies the name, input client device, input client stream and
            // transmission criteria of the shared group, with an empty mapping dictionary, so the
            // checks below leave the shared group untouched.
            newMappingsSmg = new StreamMappingGroup(
                StreamMappingGroupProps.StreamMappingGroup.Name,
                StreamMappingGroupProps.StreamMappingGroup.InputClientDevice,
                StreamMappingGroupProps.StreamMappingGroup.InputClientStream,
                StreamMappingGroupProps.StreamMappingGroup.TransmissionCriteria,
                new System.Collections.Concurrent.ConcurrentDictionary<string, StreamMappingBase>(),
                1d,
                0d);

            Device inputSenderDevice = null;
            DeviceStream inputSenderStream = null;
            EventCriteria.EventCriteriaBase inputSenderStreamEventCriteria = null;

            // create each ServerStreamMapping to be added
            int currentRow = -1;        // we will start this at -1 because we will begin indexing rows at 0
            // Only exact ComboBox instances are looked at, so checkboxes are skipped; currentRow
            // makes each row read once, although three combos sit in it.
            foreach (Control c in mappingsTableLayoutPanel.Controls)
            {
                // if device environments combobox
                if (c.GetType() == typeof(ComboBox))
                {
                    int row = mappingsTableLayoutPanel.GetRow(c);
                    if (currentRow != row)
                    {
                        currentRow = row;

                        // Combo names are 1-based, so row 0 is read from "serverDevices1ComboBox",
                        // "serverStreams1ComboBox" and "eventCriterias1ComboBox"; Find searches
                        // nested controls.
                        ComboBox serverDevicesCB = (ComboBox)Controls.Find("serverDevices" + (currentRow + 1) + "ComboBox", true).First();
                        inputSenderDevice = ((ComboBoxItem<Device>)serverDevicesCB?.SelectedItem)?.Value;

                        ComboBox serverStreamsCB = (ComboBox)Controls.Find("serverStreams" + (currentRow + 1) + "ComboBox", true).First();
                        inputSenderStream = (serverStreamsCB != null && serverStreamsCB.SelectedItem != null) ? ((ComboBoxItem<DeviceStream>)serverStreamsCB.SelectedItem).Value : null;

                        ComboBox eventCriteriasCB = (ComboBox)Controls.Find("eventCriterias" + (currentRow + 1) + "ComboBox", true).First();
                        inputSenderStreamEventCriteria = ((ComboBoxItem<EventCriteria.EventCriteriaBase>)eventCriteriasCB?.SelectedItem)?.Value;

                        // A row yields a mapping only when device, stream and event criteria are
                        // all selected; TryAdd keeps the first entry when a name is already
                        // present, so two rows with the same generated name count once.
                        if (inputSenderDevice != null && inputSenderStream != null && inputSenderStreamEventCriteria != null)
                        {
                            var name = ServerStreamMapping.CreateName(newMappingsSmg, inputSenderDevice, inputSenderStream);
                            newMappingsSmg.Mappings.TryAdd(name, new ServerStreamMapping(name, newMappingsSmg, inputSenderStreamEventCriteria, inputSenderDevice, inputSenderStream));
                            inputSenderDevice = null;
                            inputSenderStream = null;
                            inputSenderStreamEventCriteria = null;
                        }
                    }
                }
            }

            // The number of mappings built is compared with the requested row count: none fails
            // outright, and fewer asks the user whether to go on anyway, returning true on Yes.
            if (newMappingsSmg.Mappings.Count == 0)
            {
                ValidationMessage = "You must enter at least one server stream mapping.";
                return false;
            }
            else if (newMappingsSmg.Mappings.Count != numberOfServerStreamMappingsNumericUpDown.Value)
            {
                // Confirmation box user if they really want to save incomplete mappings
                if (MessageBox.Show(this, "One or more server stream mappings are not completed, continue anyways?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // allow the user to disregard/override the warning
                }
                else
                {
                    ValidationMessage = "Not all server stream mappings are completed.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only ServerStream mappings are removed from the shared group, by name, so mappings of
        /// other types stay; then every mapping built by ControlsCompleted is added.
        /// </summary>
        public override bool Save()
        {
            // remove the existing server mappings
            foreach (var existingMapping in StreamMappingGroupProps.StreamMappingGroup.GetMappings(MappingType.ServerStream))
            {
                StreamMappingBase smb;
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryRemove(existingMapping.Name, out smb);
            }

            // add the new mappings
            foreach (var newMapping in newMappingsSmg.Mappings.Values)
            {
                #region add new Mapping
                // The mappings were created with the temporary group as parent, so they are
                // pointed at the shared group before being added.
                newMapping.ParentStreamMappingGroup = StreamMappingGroupProps.StreamMappingGroup;
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryAdd(newMapping.Name, newMapping);
                #endregion
            }

            return true;
        }

        private void numberOfServerStreamMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMappingsPanel((int)numberOfServerStreamMappingsNumericUpDown.Value);
        }
        
        /// <summary>
        /// Works in two steps: it first queues trailing row indices to remove, then, inside the
        /// delegate, either removes the queued rows or appends rows from previousNumMappings up to
        /// numMappings. With an equal count and nothing queued, the add loop runs zero times and
        /// nothing changes.
        /// </summary>
        private void UpdateMappingsPanel(int numMappings)
        {
            // Shrinking below the number of existing mappings in edit mode asks first; on No it
            // returns with no rows removed.
            if (ssmToEdit != null && deletedRowIndices.Count == 0 && numMappings < ssmToEdit.Count)
            {
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of server stream mappings? If so, click Yes and rows will be removed, the removed rows will not be saved into the stream mapping until you click Finish.",
                    "Decrease Server Stream Mappings?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

                // Trailing indices are queued from high to low. Example: 5 existing mappings cut
                // to 3 queue rows 4 then 3, and removing a higher row first keeps the lower
                // indices valid.
                for (int i = ssmToEdit.Count; i > numMappings; i--)
                {
                    var row = i - 1;
                    ssmToEdit.RemoveAt(row);
                    deletedRowIndices.Add(row);
                }
            }
            else if (previousNumMappings > numMappings && deletedRowIndices.Count == 0)
            {
                for (int i = previousNumMappings; i > numMappings; i--)
                {
                    var row = i - 1;
                    deletedRowIndices.Add(row);
                }
            }

            // Scroll target for the end of the delegate; it is replaced by row 0's device combo
            // when this call builds row 0.
            ComboBox firstServerDevicesComboBox = new ComboBox();

            rIoTUi.UtilityMethods.BeginInvokeIfRequired(this, delegate
            {
                // Layout is suspended here and resumed with ResumeLayout(true) at the end, so the
                // added or removed rows are laid out once.
                mappingsTableLayoutPanel.SuspendLayout();

                if (deletedRowIndices.Count > 0)
                {
                    var itemsRemoved = 0;
                    deletedRowIndices.ForEach(i =>
                    {
                        if (ssmToEdit != null && ssmToEdit.Count > i)
                        {
                            ssmToEdit.RemoveAt(i - itemsRemoved++); 
                        }
                        rIoTUi.UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, i);

                        // Removing the row's checkbox keeps deleteRowCheckBoxes aligned with the
                        // remaining rows.
                        deleteRowCheckBoxes.RemoveAt(i);
                    });
                    deletedRowIndices.Clear();
                }
                else
                {
                    // New rows are appended after those already built; rowIndex and _rowIndex move
                    // together, and rowIndex keeps the next free row.
                    rowIndex = previousNumMappings;
                    int entriesInTable = 0;             // counter used to set indices of comboboxes

                    for (int _rowIndex = rowIndex; _rowIndex < numMappings; _rowIndex++)
                    {
                        CheckBox deleteCheckBox = new CheckBox
                        {
                            Name = "delete" + (_rowIndex + 1) + "CheckBox",
                            Visible = false,
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged;
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        ComboBox serverDevicesComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "serverDevices" + (_rowIndex + 1) + "ComboBox",
                            Sorted = true,
                        };
                        // Rows that have an existing mapping preselect its device; other rows
                        // default to the first entry.
                        Device selectedServerDevice = ((ssmToEdit != null && ssmToEdit.Count > _rowIndex) ? ssmToEdit[_rowIndex].ServerDevice : null);
                        int serverDeviceEntryIndex = -1;

                        var serverDeviceList = rIoTConfig.GRef.ServerDeviceList;
                        serverDeviceList.Sort(delegate (Device x, Device y)
                        {
                            return String.Compare(x.GetNameWithCategory(), y.GetNameWithCategory());
                        });

                        entriesInTable = 0;

                        foreach (Device d in serverDeviceList)
                        {
                            // Devices are skipped when they are numeric-only and the lead stream
                            // is not numeric, or when they have no streams; entriesInTable counts
                            // only the added items. Example: if A has no streams and C is the
                            // stored device in the list A, B, C, then C's entry index is 1.
                            if (!isLeadStreamNumericOnly && d.Category.NumericOnly) continue;

                            if (d.Streams.Count > 0)
                            {
                                serverDevicesComboBox.Items.Add(new ComboBoxItem<Device>()
                                {
                                    Label = d.GetNameWithCategory(),
                                    Value = d
                                });
                                if (selectedServerDevice != null && d == selectedServerDevice)
                                {
                                    serverDeviceEntryIndex = entriesInTable;
                                }
                                entriesInTable++;
                            }
                        }
                        serverDevicesComboBox.DropDownWidth = rIoTUi.UtilityMethods.DropDownWidth(serverDevicesComboBox);

                        // The handler is attached before SelectedIndex is set below, so the
                        // initial selection fills the stream combo.
                        serverDevicesComboBox.SelectedIndexChanged += serverDevicesComboBox_SelectedIndexChanged;
                        if (_rowIndex == 0) firstServerDevicesComboBox = serverDevicesComboBox;

                        ComboBox serverStreamsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "serverStreams" + (_rowIndex + 1) + "ComboBox",
                            Sorted = true,
                        };
                        // The stream combo is still empty here; the device handler recomputes its
                        // width after filling it.
                        serverStreamsComboBox.DropDownWidth = rIoTUi.UtilityMethods.DropDownWidth(serverStreamsComboBox);

                        ComboBox eventCriteriasComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "eventCriterias" + (_rowIndex + 1) + "ComboBox",
                            Sorted = true,
                        };
                        var eventCriteriaToEdit = (ssmToEdit != null && ssmToEdit.Count > _rowIndex) ? ssmToEdit[_rowIndex].EventCriteria : null;
                        int eventCriteriaEntryIndex = -1;

                        var eventCriteriaList = rIoTConfig.GRef.EventCriteriaList.ToList();
                        eventCriteriaList.Sort(delegate (EventCriteria.EventCriteriaBase x, EventCriteria.EventCriteriaBase y)
                        {
                            return String.Compare(x.GetNameWithType(), y.GetNameWithType());
                        });

                        entriesInTable = 0;

                        foreach (EventCriteria.EventCriteriaBase ec in eventCriteriaList)
                        {
                            // NumericOnlyEventCriteria comes from the static import of
                            // EventCriteriaBase.
                            if (!isLeadStreamNumericOnly && NumericOnlyEventCriteria.Contains(ec.Type)) continue;

                            eventCriteriasComboBox.Items.Add(new ComboBoxItem<EventCriteria.EventCriteriaBase>()
                            {
                                Label = ec.GetNameWithType(),
                                Value = ec
                            });
                            if (eventCriteriaToEdit != null && ec == eventCriteriaToEdit)
                            {
                                eventCriteriaEntryIndex = entriesInTable;
                            }
                            entriesInTable++;
                        }
                        eventCriteriasComboBox.DropDownWidth = rIoTUi.UtilityMethods.DropDownWidth(eventCriteriasComboBox);
                        if (eventCriteriasComboBox.Items.Count > 0)
                        {
                            // The stored criteria is preselected when found, otherwise the first
                            // entry.
                            eventCriteriasComboBox.SelectedIndex = eventCriteriaEntryIndex == -1 ? 0 : eventCriteriaEntryIndex;
                        }

                        this.mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        // Columns 0 to 3 hold checkbox, device, stream and criteria, matching the
                        // header labels above them.
                        this.mappingsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(serverDevicesComboBox, 1, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(serverStreamsComboBox, 2, rowIndex);
                        this.mappingsTableLayoutPanel.Controls.Add(eventCriteriasComboBox, 3, rowIndex);

                        // The device is selected only after the row is in the panel, because the
                        // selection handler finds this row's stream combo by name through
                        // Controls.Find.
                        if (serverDevicesComboBox.Items.Count > 0)
                        {
                            serverDevicesComboBox.SelectedIndex = ((serverDeviceEntryIndex == -1) ? 0 : serverDeviceEntryIndex);
                        }

                        rowIndex++;         // we only do single rows here
                    }

                    this.mappingsTableLayoutPanel.RowCount = numMappings;
                }

                mappingsTableLayoutPanel.ScrollControlIntoView(firstServerDevicesComboBox);
                // previousNumMappings is updated inside the delegate, and the next call uses it as
                // the count of rows already built.
                previousNumMappings = numMappings;

                mappingsTableLayoutPanel.ResumeLayout(true);
            });
        }

        private void serverDevicesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = -1;

            var serverDevicesComboBox = sender as ComboBox;
            // The digits of the sender's name give the 1-based row number, e.g.
            // "serverDevices12ComboBox" gives "12" and the target "serverStreams12ComboBox".
            string rowIndexString = new string(serverDevicesComboBox.Name.Where(x => Char.IsDigit(x)).ToArray());
            string serverStreamsComboBoxName = "serverStreams" + rowIndexString + "ComboBox";
            var controls = this.Controls.Find(serverStreamsComboBoxName, true);

            if (controls != null && controls.Length > 0)
            {
                var selectedServerDevice = (serverDevicesComboBox.SelectedItem as ComboBoxItem<Device>).Value;
                var serverStreamsComboBox = controls[0] as ComboBox;
                // The stream list is rebuilt for each device change, sorted by stream name,
                // skipping numeric streams when the lead stream is not numeric.
                serverStreamsComboBox.Items.Clear();

                var serverStreamsList = selectedServerDevice.Streams.Values.ToList();
                serverStreamsList.Sort(delegate (DeviceStream x, DeviceStream y)
                {
                    return String.Compare(x.Name, y.Name);
                });

                int entriesInTable = 0;

                foreach (DeviceStream ds in serverStreamsList)
                {
                    if (!isLeadStreamNumericOnly && (ds.Type == StreamType.Numeric || ds.Type == StreamType.CriticalNumeric)) continue;

                    var streamComboBoxItem = new ComboBoxItem<DeviceStream>
                    {
                        Label = ds.Name,
                        Value = ds
                    };
                    
                    serverStreamsComboBox.Items.Add(streamComboBoxItem);
                    
                    // The row number minus one indexes ssmToEdit, so a row with an existing
                    // mapping preselects its stored stream.
                    if (ssmToEdit != null && ssmToEdit.Count > (int.Parse(rowIndexString) - 1) && ssmToEdit.ElementAt(int.Parse(rowIndexString) - 1).ServerStream == ds)
                    {
                        selectedIndex = entriesInTable;
                    }

                    entriesInTable++;
                }

                if (serverStreamsComboBox.Items.Count > 0)
                {
                    // Falls back to the first stream when the stored one is not offered.
                    serverStreamsComboBox.SelectedIndex = (selectedIndex == -1) ? 0 : selectedIndex;
                }
                serverStreamsComboBox.DropDownWidth = rIoTUi.UtilityMethods.DropDownWidth(serverStreamsComboBox);
            }
        }

        /// <summary>
        /// Row indices queued for removal by UpdateMappingsPanel or the delete button; they are
        /// processed in queue order and then cleared.
        /// </summary>
        private List<int> deletedRowIndices = new List<int>();
        /// <summary>
        /// One checkbox per row, in row order.
        /// </summary>
        private List<CheckBox> deleteRowCheckBoxes = new List<CheckBox>();
        private bool isLeadStreamNumericOnly;
        /// <summary>
        /// Number of rows currently built in the panel.
        /// </summary>
        private int previousNumMappings;
        /// <summary>
        /// Row position where the next appended row is placed.
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// Enables the delete button as soon as any row checkbox is checked.
        /// </summary>
        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CheckBox checkBox in deleteRowCheckBoxes)
            {
                if (checkBox.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return;
                }
                deleteSelectedButton.Enabled = false;
            }
        }

        /// <summary>
        /// In edit mode, queues in ascending order each checked row that has an existing mapping,
        /// then sets the count to the remaining mappings, at least 1, which runs
        /// UpdateMappingsPanel through ValueChanged. Example: 4 mappings with rows 1 and 3 checked
        /// queue rows 1 and 3 and set the count to 2. With an index queued, the first two branches
        /// of UpdateMappingsPanel are skipped, so no confirmation is shown.
        /// </summary>
        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            if (ssmToEdit == null) return;
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only server stream definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var checkedCount = 0;
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                if (deleteRowCheckBoxes[i].Checked && ssmToEdit.Count > i)
                {
                    ++checkedCount;
                    deletedRowIndices.Add(i);
                }
            }

            var diff = ssmToEdit.Count - checkedCount;
            numberOfServerStreamMappingsNumericUpDown.Value = (diff) <= 0 ? 1 : diff;
        }

        /// <summary>
        /// One wheel notch moves by Increment in the wheel's direction, clamped to Minimum and
        /// Maximum, and Handled stops the default wheel step. Example: Value 1 with Minimum 1 and a
        /// downward notch gives 0, clamped to 1.
        /// </summary>
        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;
            decimal newValue = nud.Value + (e.Delta > 0 ? nud.Increment : -nud.Increment);
            nud.Value = Math.Max(nud.Minimum, Math.Min(newValue, nud.Maximum));
        }

        /// <summary>
        /// Typed values are applied on each key release; an unchanged count adds no rows because
        /// the add loop starts at previousNumMappings.
        /// </summary>
        private void numberOfServerStreamMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int row;
            if (!int.TryParse(numberOfServerStreamMappingsNumericUpDown.Value.ToString(), out row)) return;
            UpdateMappingsPanel(row);
        }

        private void numberOfServerStreamMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the whole text on entry, so typing replaces the count instead of adding to
            // it.
            numberOfServerStreamMappingsNumericUpDown.Select(0, numberOfServerStreamMappingsNumericUpDown.Text.Length);
        }
    }
}
