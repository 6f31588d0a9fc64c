/*
 * Builds the REST endpoint mappings of a stream mapping group through one wizard page. The numeric
 * up-down sets how many rows exist, and UpdateMappingsPanel adds or removes rows in
 * mappingsTableLayoutPanel, each a hidden delete checkbox plus template, endpoint and event
 * criteria combo boxes whose names carry the 1-based row number. Picking a template refills that
 * row's endpoint combo, and the combos are later found again by name. ControlsCompleted reads
 * every row into a fresh group kept in _newMappingsSmg, and Save swaps it into the group held by
 * StreamMappingGroupProps, so ControlsCompleted must run before Save. When editing, _remToEdit
 * supplies each row's initial selections by index.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTShared.RestApi;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    public partial class AddOrEditStreamMappingRestEndpointsPage : WizardPage
    {
        /// <summary>
        /// Existing REST endpoint mappings of the edited group, matched to rows by index; null when
        /// adding, which also sets the title and makes the delete button do nothing.
        /// </summary>
        private List<RestEndpointMapping> _remToEdit;
        /// <summary>
        /// Lets LoadPage build rows only on the first visit, so coming back to this page keeps what
        /// the user chose.
        /// </summary>
        private bool _firstLoad = true;
        /// <summary>
        /// True when the input client stream is Numeric or CriticalNumeric; only then are
        /// numeric-only event criteria offered.
        /// </summary>
        private bool _isLeadStreamNumericOnly;

        /// <summary>
        /// Written by ControlsCompleted and read by Save.
        /// </summary>
        private StreamMappingGroup _newMappingsSmg;
        /// <summary>
        /// Row count now in the panel; UpdateMappingsPanel compares it with the requested count to
        /// choose between adding and removing rows.
        /// </summary>
        private int _previousNumMappings;
        /// <summary>
        /// Index of the next row to create; also used by UpdateMappingsPanel to decide whether to
        /// ask before shrinking.
        /// </summary>
        private int _rowIndex;
        /// <summary>
        /// Replaced on every UpdateMappingsPanel call and filled with the checkboxes of the rows
        /// that call creates.
        /// </summary>
        private List<CheckBox> _deleteRowCheckBoxes;

        /// <summary>
        /// Reads StreamMappingGroupProps.StreamMappingGroup, so that group must be set before this
        /// page is constructed.
        /// </summary>
        public AddOrEditStreamMappingRestEndpointsPage(StreamMappingGroup _streamMappingGroupToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            // Every RestEndpoint mapping is cast to RestEndpointMapping; the list order sets which
            // row each one fills.
            if (_streamMappingGroupToEdit != null)
                _remToEdit =
                    _streamMappingGroupToEdit.GetMappings(MappingType.RestEndpoint)
                        .ConvertAll(m => (RestEndpointMapping)m);

            _isLeadStreamNumericOnly =
               (StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.Numeric) ||
               (StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.CriticalNumeric);

            deleteSelectedButton.Visible = false;
            // Replaces the default wheel behaviour with ScrollHandlerFunction.
            numberOfRestEndpointMappingsNumericUpDown.MouseWheel += new MouseEventHandler(ScrollHandlerFunction);
            ToolTip = "Add as many REST endpoint mappings to the created stream mapping group as you wish.";
        }

        public override void LoadPage()
        {
            // The title is set on every visit, but the rows are built only once.
            ExplorerForm.Wizard.Text = (_remToEdit == null) ? "Add REST Endpoint Mappings" : "Edit REST Endpoint Mappings";

            if (!_firstLoad)
                return;

            if (_remToEdit != null)
            {
                // An edited group with no REST mappings still shows one row, matching the up-down
                // Minimum of 1. A changed Value raises ValueChanged, which rebuilds the rows too.
                numberOfRestEndpointMappingsNumericUpDown.Value = (_remToEdit.Count == 0) ? 1 : _remToEdit.Count;
            }

            // Covers the case where Value stays 1 and ValueChanged never fires; a repeat call with
            // an equal count adds nothing, because the add loop starts at _previousNumMappings.
            UpdateMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
            _firstLoad = false;
        }

        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // Copies name, device, stream and transmission criteria from the current group but
            // starts with an empty mapping dictionary, so only rows complete now end up in the
            // result.
            _newMappingsSmg = new StreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup.Name,
                StreamMappingGroupProps.StreamMappingGroup.InputClientDevice,
                StreamMappingGroupProps.StreamMappingGroup.InputClientStream,
                StreamMappingGroupProps.StreamMappingGroup.TransmissionCriteria,
                new ConcurrentDictionary<string, StreamMappingBase>(), 1.0);

            RestEndpoint restEndpointChosen = null;
            EventCriteriaBase eventCriteriaChosen = null;

            // Starts at -1 so that the first combo box seen opens a new row.
            var previousRow = -1;

            foreach (var control in mappingsTableLayoutPanel.Controls)
            {
                // Only exact ComboBox instances count; each row has three, and the checkboxes are
                // skipped.
                if (control.GetType() != typeof(ComboBox))
                    continue;

                var currentRow = mappingsTableLayoutPanel.GetRow((Control)control);

                // The first combo box met in a row triggers reading all three of that row by name;
                // its other two combos are then skipped.
                if (previousRow != currentRow)
                {
                    previousRow = currentRow;

                    // Control names use 1-based row numbers, hence the +1 on the zero-based row
                    // from GetRow.
                    var templateDescriptionsComboBox =
                        (ComboBox)
                        Controls.Find("templateDescriptions" + (previousRow + 1) + "ComboBox", true).First();
                    var templateDescriptionChosen = templateDescriptionsComboBox?.SelectedItem?.ToString();

                    var restEndpointsComboBox =
                        (ComboBox)
                        Controls.Find("restEndpoints" + (previousRow + 1) + "ComboBox", true).First();
                    restEndpointChosen = ((ComboBoxItem<RestEndpoint>)restEndpointsComboBox?.SelectedItem)?.Value;

                    var eventCriteriaComboBox =
                        (ComboBox)
                        Controls.Find("eventCriterias" + (previousRow + 1) + "ComboBox", true).First();
                    eventCriteriaChosen = ((ComboBoxItem<EventCriteriaBase>)eventCriteriaComboBox?.SelectedItem)?.Value;

                    // A row missing any of the three choices is skipped and adds no mapping.
                    if ((templateDescriptionChosen != null) && (restEndpointChosen != null) && (eventCriteriaChosen != null))
                    {
                        var mappingName = RestEndpointMapping.CreateName(_newMappingsSmg, restEndpointChosen);

                        // TryAdd keeps the first entry when CreateName yields a name already
                        // present, so such a row lowers the mapping count.
                        _newMappingsSmg.Mappings.TryAdd(mappingName, new RestEndpointMapping(mappingName, _newMappingsSmg, eventCriteriaChosen, restEndpointChosen));

                        restEndpointChosen = null;
                        eventCriteriaChosen = null;
                    }
                }
            }

            if (_newMappingsSmg.Mappings.Count == 0)
            {
                ValidationMessage = "You must enter at least one REST endpoint mapping.";
                return false;
            }

            // Example: up-down at 3 with two complete rows gives 2 != 3, so the user is asked; Yes
            // accepts the group with two mappings.
            if (_newMappingsSmg.Mappings.Count != numberOfRestEndpointMappingsNumericUpDown.Value)
            {
                if (
                    MessageBox.Show(this, "One or more REST endpoint mappings are not completed, continue anyways?",
                        "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    return true;
                ValidationMessage = "Not all REST endpoint mappings are completed.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            // Removes every REST endpoint mapping of the real group by name; mappings of other
            // types stay.
            foreach (var mapping in StreamMappingGroupProps.StreamMappingGroup.GetMappings(MappingType.RestEndpoint))
            {
                StreamMappingBase removed;
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryRemove(mapping.Name, out removed);
            }

            foreach (var mapping in _newMappingsSmg.Mappings.Values)
            {
                // Re-parents each mapping from the temporary group built in ControlsCompleted to
                // the real group before adding it.
                mapping.ParentStreamMappingGroup = StreamMappingGroupProps.StreamMappingGroup;
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryAdd(mapping.Name, mapping);
            }
            return true;
        }

        private void numberOfRestEndpointMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
        }

        private void UpdateMappingsPanel(int numMappings)
        {
            CheckBox deleteCheckBox;
            ComboBox templateDescriptionsComboBox;
            ComboBox restEndpointsComboBox;
            ComboBox eventCriteriaComboBox;

            // Asks for confirmation only when editing and the new count falls below the number of
            // existing mappings; on No the panel stays as it is.
            if ((_remToEdit != null) && (_remToEdit.Count > _rowIndex) && (numMappings < _remToEdit.Count))
                if (
                    MessageBox.Show(this,
                        "Are you sure you wish to decrease the number of REST endpoint mappings? If so, click Yes and rows will be removed, the removed rows will not be saved into the stream mapping until you click Finish.",
                        "Decrease REST endpoint Mappings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

            var firstTemplateDescriptionsComboBox = new ComboBox();
            _deleteRowCheckBoxes = new List<CheckBox>();

            // The row changes run on the UI thread with layout suspended, so the panel redraws
            // once at the end.
            rIoTUi.UtilityMethods.BeginInvokeIfRequired(this, () =>
            {
                mappingsTableLayoutPanel.SuspendLayout();
                if (_previousNumMappings > numMappings)
                {
                    // Removes rows from the last one down: going from 5 to 2 removes the rows at
                    // indices 4, 3 and 2.
                    for (var i = _previousNumMappings; i > numMappings; i--)
                    {
                        rIoTUi.UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, (i - 1));
                    }
                }
                else
                {
                    // Going from 2 to 4 creates the rows at indices 2 and 3, named with numbers 3
                    // and 4.
                    _rowIndex = _previousNumMappings;
                    var orderIndex = 0;

                    for (var i = _rowIndex; i < numMappings; i++)
                    {
                        deleteCheckBox = new CheckBox()
                        {
                            Name = "delete" + (i + 1) + "CheckBox",
                            Visible = false
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged;
                        _deleteRowCheckBoxes.Add(deleteCheckBox);

                        templateDescriptionsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "templateDescriptions" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        
                        var selectedindex = -1;

                        // The templates are sorted first so that orderIndex, which counts only
                        // added items, matches each item's place in the sorted combo.
                        var templateDescriptionsSorted = rIoTShared.RestApi.RestGeneral.TemplateList.ToList();
                        templateDescriptionsSorted.Sort((x, y) => string.Compare(x, y));

                        orderIndex = 0;
                        foreach (string templateDescription in templateDescriptionsSorted)
                        {
                            // A template appears only if at least one configured REST endpoint
                            // uses it.
                            if (!rIoTConfig.GRef.RestEndpointList.Any(
                                re => re.RestMapTemplate.Description == templateDescription))
                                continue;

                            templateDescriptionsComboBox.Items.Add(templateDescription);

                            // When editing, picks out the template of the existing mapping for
                            // this row.
                            if ((_remToEdit != null) && (_remToEdit.Count > i) && (templateDescription == _remToEdit[i].RestEndpoint.RestMapTemplate.Description))
                            {
                                selectedindex = orderIndex;
                            }

                            orderIndex++;
                        }

                        templateDescriptionsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(templateDescriptionsComboBox);
                        templateDescriptionsComboBox.SelectedIndexChanged += templateDescriptionsComboBox_SelectedIndexChanged;

                        // Kept so the panel can scroll back to the first row after the rebuild.
                        if (i == 0)
                            firstTemplateDescriptionsComboBox = templateDescriptionsComboBox;

                        restEndpointsComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "restEndpoints" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        restEndpointsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(restEndpointsComboBox);

                        eventCriteriaComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "eventCriterias" + (i + 1) + "ComboBox",
                            Sorted = true
                        };

                        // Existing event criteria of this row when editing, otherwise null, in
                        // which case the first item is selected.
                        var currentMapping = _remToEdit?.Count > i ? _remToEdit[i].EventCriteria : null;
                        var currentMappingIndex = -1;
                        
                        var eventCriteriaSorted = rIoTConfig.GRef.EventCriteriaList.ToList();
                        eventCriteriaSorted.Sort((x, y) => string.Compare(x.GetNameWithType(), y.GetNameWithType()));

                        orderIndex = 0;
                        foreach (EventCriteriaBase eventCriteria in eventCriteriaSorted)
                        {
                            // Numeric-only criteria types are shown only when the lead stream is
                            // numeric; every other type is always shown.
                            if (_isLeadStreamNumericOnly ||
                                !EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventCriteria.Type))
                            {
                                eventCriteriaComboBox.Items.Add(new ComboBoxItem<EventCriteriaBase>
                                {
                                    Label = eventCriteria.GetNameWithType(),
                                    Value = eventCriteria
                                });
                                if (currentMapping != null && eventCriteria == currentMapping)
                                    currentMappingIndex = orderIndex;
                                orderIndex++;
                            }
                        }

                        eventCriteriaComboBox.DropDownWidth = UtilityMethods.DropDownWidth(eventCriteriaComboBox);
                        // Falls back to the first item when nothing matches the existing mapping.
                        if (eventCriteriaComboBox.Items.Count > 0)
                            eventCriteriaComboBox.SelectedIndex = (currentMappingIndex == -1) ? 0 : currentMappingIndex;

                        // Each new row sizes itself to its controls.
                        mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        mappingsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, _rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(templateDescriptionsComboBox, 1, _rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(restEndpointsComboBox, 2, _rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(eventCriteriaComboBox, 3, _rowIndex);

                        // Selected only after the row is in the panel, because
                        // SelectedIndexChanged finds this row's endpoint combo through
                        // Controls.Find, which fails until that combo is in the control tree.
                        if (templateDescriptionsComboBox.Items.Count > 0)
                            templateDescriptionsComboBox.SelectedIndex = (selectedindex == -1) ? 0 : selectedindex;

                        _rowIndex++;
                    }

                    mappingsTableLayoutPanel.RowCount = numMappings;
                }

                // When no row at index 0 was created in this call, the empty placeholder combo is
                // passed instead.
                mappingsTableLayoutPanel.ScrollControlIntoView(firstTemplateDescriptionsComboBox);

                _previousNumMappings = numMappings;
                mappingsTableLayoutPanel.ResumeLayout(true);
            });
        }
        
        /// <summary>
        /// Fills the endpoint combo of the same row with endpoints whose template matches the
        /// chosen description.
        /// </summary>
        private void templateDescriptionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedindex = -1;

            var templateDescriptionsComboBox = sender as ComboBox;
            // Takes the row number from the digits in the control name:
            // "templateDescriptions3ComboBox" gives "3", so the edited mapping used is
            // _remToEdit[2].
            var idString = new string(templateDescriptionsComboBox.Name.Where(char.IsDigit).ToArray());
            var restEndpointsComboBoxCustom = "restEndpoints" + idString + "ComboBox";
            var restEndpointsCombobox = Controls.Find(restEndpointsComboBoxCustom, true);

            // Leaves the method when this row's endpoint combo is not in the control tree yet.
            if ((restEndpointsCombobox == null) || (restEndpointsCombobox.Length <= 0))
                return;

            var templateDescriptionChosen = templateDescriptionsComboBox.SelectedItem.ToString();
            var restEndpointsComboBox = restEndpointsCombobox[0] as ComboBox;

            var restEndpoints = rIoTConfig.GRef.RestEndpointList.Where(re => re.RestMapTemplate.Description == templateDescriptionChosen).ToList();
            restEndpoints.Sort((x, y) => string.Compare(x.GetNameWithTemplate(), y.GetNameWithTemplate()));

            // Clears old endpoints so that switching templates does not mix lists.
            restEndpointsComboBox.Items.Clear();
            var orderIndex = 0;
            foreach (RestEndpoint restEndpoint in restEndpoints)
            {
                var restEndpointItem = new ComboBoxItem<RestEndpoint>();
                restEndpointItem.Label = restEndpoint.GetNameWithTemplate();
                restEndpointItem.Value = restEndpoint;

                restEndpointsComboBox.Items.Add(restEndpointItem);

                if (_remToEdit != null && _remToEdit.Count > int.Parse(idString) - 1)
                {
                    if (_remToEdit.ElementAt(int.Parse(idString) - 1).RestEndpoint == restEndpoint)
                    {
                        selectedindex = orderIndex;
                    }
                }

                orderIndex++;
            }

            if (restEndpointsComboBox.Items.Count > 0)
            {
                // Falls back to the first endpoint when the edited mapping's endpoint is not in
                // the list.
                restEndpointsComboBox.SelectedIndex = (selectedindex == -1) ? 0 : selectedindex;
            }

            restEndpointsComboBox.DropDownWidth = UtilityMethods.DropDownWidth(restEndpointsComboBox);
        }

        /// <summary>
        /// Enables the delete button when any checkbox in _deleteRowCheckBoxes is checked, and
        /// disables it when none is.
        /// </summary>
        void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var cb in _deleteRowCheckBoxes)
            {
                if (cb.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return;
                }
                else
                    deleteSelectedButton.Enabled = false;
            }
        }

        /// <summary>
        /// Only works when editing; the rows are rebuilt from what remains in _remToEdit.
        /// </summary>
        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            if(_remToEdit == null)
                return;
            // Stops when the list holds one checkbox or none, so deleting never leaves zero rows.
            if (_deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only REST endpoint definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var offset = 0;
            // offset adjusts for earlier removals: with rows 1 and 3 checked in four, index 1 is
            // removed, then index 3 - 1 = 2, which is the original fourth mapping.
            for (var i = 0; i < _deleteRowCheckBoxes.Count; i++)
            {
                if (_deleteRowCheckBoxes[i].Checked && _remToEdit.Count > i - offset)
                {
                    _remToEdit.RemoveAt(i - offset);
                    offset++;
                }
            }

            // A changed Value also fires ValueChanged, which rebuilds the panel before the
            // explicit call below.
            numberOfRestEndpointMappingsNumericUpDown.Value = (_remToEdit.Count == 0) ? 1 : _remToEdit.Count;
            UpdateMappingsPanel((int)numberOfRestEndpointMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// Each wheel notch moves exactly one Increment whatever the Delta size, clamped to the
        /// range; at Minimum 1, scrolling down from 1 gives 0, clamped back to 1.
        /// </summary>
        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            var nud = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;

            var newValue = nud.Value + (e.Delta > 0 ? nud.Increment : -nud.Increment);
            nud.Value = Math.Max(nud.Minimum, Math.Min(newValue, nud.Maximum));
        }

        private void numberOfServerStreamMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int num;
            // Value's text is parsed as an int; a fractional value fails the parse and leaves the
            // panel as it is.
            if (!int.TryParse(numberOfRestEndpointMappingsNumericUpDown.Value.ToString(), out num))
                return;

            UpdateMappingsPanel(num);
        }

        private void numberOfServerStreamMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects all the text on entry so that typing replaces the number.
            numberOfRestEndpointMappingsNumericUpDown.Select(0, numberOfRestEndpointMappingsNumericUpDown.Text.Length);
        }
    }
}
