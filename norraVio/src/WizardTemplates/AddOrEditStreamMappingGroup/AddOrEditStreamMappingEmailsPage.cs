/*
 * Builds a wizard page with one row of inputs per email mapping (email address, description,
 * custom message and event criterion) and turns those rows into EmailMapping objects for the group
 * held in StreamMappingGroupProps. LoadPage sizes the table once from any existing mappings. After
 * that, the count spinner, its mouse wheel handler and the delete button all go through
 * UpdateMappingsPanel, which adds or drops rows at the end and records the built count in
 * previousNumMappings. ControlsCompleted reads the rows back by control name into a new group,
 * newMappingsSmg. Save must run after it and replaces every email mapping in the live group with
 * those. Gray placeholder text marks untouched boxes and is recognised by its value, not its
 * colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTShared.EventCriteria;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    /// <summary>
    /// Wizard page used to add one or more email mappings to a StreamMappingGroup.
    /// <para>
    /// The number of email mappings may be changed by the user. When editing, a dialog box is displayed
    /// warning of lost rows if the number of entered mappings is lower than the current number of email mappings.
    /// </para>
    /// </summary>
    public partial class AddOrEditStreamMappingEmailsPage : WizardPage
    {
        /// <summary>
        /// Null when adding. When editing, it holds the group's email mappings in row order, so row
        /// i is prefilled from element i. The delete button removes entries from it before
        /// rebuilding the rows.
        /// </summary>
        private List<EmailMapping> emToEdit; // list of email mappings to edit if not null
        /// <summary>
        /// True for Numeric or CriticalNumeric lead streams; only then are the
        /// NumericOnlyEventCriteria types offered in each row's combo box.
        /// </summary>
        private bool isLeadStreamNumericOnly;
        /// <summary>
        /// Filled by ControlsCompleted and read by Save, so it stays null until ControlsCompleted
        /// has run.
        /// </summary>
        private StreamMappingGroup newMappingsSmg;
        /// <summary>
        /// Number of rows currently built; UpdateMappingsPanel adds or removes rows relative to it
        /// and updates it once the change is done.
        /// </summary>
        private int previousNumMappings;
        /// <summary>
        /// Next row to build. It stays 0 until the first rows exist, which keeps
        /// UpdateMappingsPanel from showing its shrink warning during the first build.
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// One checkbox per row, aligned by index with the rows, so removing row r also removes
        /// element r.
        /// </summary>
        private List<CheckBox> deleteRowCheckBoxes;
        /// <summary>
        /// Lets LoadPage build the table only on the first visit, so returning to the page keeps
        /// the text already entered.
        /// </summary>
        private bool firstLoad = true;

        /// <summary>
        /// Placeholders are detected by comparing text. An email box still holding this text is
        /// skipped, and the two optional placeholders (identical strings) are saved as empty.
        /// </summary>
        private const string c_emailAddressPlaceholder = "Email..";
        private const string c_descriptionPlaceholder = "Optional..";
        private const string c_customMessagePlaceholder = "Optional..";


        //
        // Constructor and private methods

        /// <summary>
        /// Constructor, initializes components and data members, and adds event handlers for UI elements.
        /// </summary>
        /// <param name="_streamMappingGroupToEdit">the current stream mapping group - only used when editing existing email mappings</param>
        public AddOrEditStreamMappingEmailsPage(StreamMappingGroup _streamMappingGroupToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            // if we are editing an existing email mapping group, collect the existing mappings
            if (_streamMappingGroupToEdit != null)
            {
                // cast StreamMappingBase objects into EmailMapping objects
                emToEdit = _streamMappingGroupToEdit.GetMappings(MappingType.Email).ConvertAll(m => (EmailMapping)m);
            }

            // determine flag for numeric value-types
            isLeadStreamNumericOnly = StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.CriticalNumeric ||
                StreamMappingGroupProps.StreamMappingGroup.InputClientStream.Type == StreamType.Numeric;

            // Hides the delete button; the per-row delete checkboxes are also created hidden.
            deleteSelectedButton.Visible = false;
            // The wheel handler steps the value itself and marks the event handled.
            numberOfEmailMappingsNumericUpDown.MouseWheel += ScrollHandlerFunction; // subscribe to mouse wheel event for the numeric-up-down

            ToolTip = "Add as many email mappings to the created stream mapping group as you wish.";
        }

        /// <summary>
        /// Called when the page is loaded
        /// </summary>
        public override void LoadPage()
        {
            // update title text
            ExplorerForm.Wizard.Text = (emToEdit == null) ? "Add Email Mappings" : "Edit Email Mappings";

            // first time, clear row styles and create the rows
            if (firstLoad)
            {
                // Clears the designer's single row style so each built row adds its own AutoSize
                // style.
                mappingsTableLayoutPanel.RowStyles.Clear();
                // Uses the existing count, or 1 when the group has no email mappings, because the
                // spinner's Minimum is 1. Changing Value may raise ValueChanged and build rows;
                // once that build has run, the call below adds only rows beyond
                // previousNumMappings, which is none when the counts match.
                if (emToEdit != null) { numberOfEmailMappingsNumericUpDown.Value = (emToEdit.Count == 0 ? 1 : emToEdit.Count); }
                UpdateMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
                firstLoad = false;
            }
        }

        /// <summary>
        /// Validate data before proceeding to the next page
        /// </summary>
        /// <returns>true if data is valid</returns>
        public override bool ControlsCompleted()
        {
            // Reset so that a message from an earlier attempt does not linger.
            ValidationMessage = string.Empty;
            // A new group copied from the live group's settings, with an empty mapping dictionary,
            // collects the mappings, so the live group stays unchanged until Save.
            newMappingsSmg = new StreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup.Name,
                StreamMappingGroupProps.StreamMappingGroup.InputClientDevice,
                StreamMappingGroupProps.StreamMappingGroup.InputClientStream,
                StreamMappingGroupProps.StreamMappingGroup.TransmissionCriteria,
                new System.Collections.Concurrent.ConcurrentDictionary<string, StreamMappingBase>(), 1.0, 0.0);

            string emailAddress = null;
            string description = null;
            string customMessage = null;
            EventCriteriaBase eventCriteria = null;
            // Row of the last processed combo box. Each row is handled once, when its combo box is
            // reached.
            int lastRow = -1;
            foreach (Control control in mappingsTableLayoutPanel.Controls)
            {
                // look for ComboBox in each row
                if (control.GetType() == typeof(ComboBox))
                {
                    int row = mappingsTableLayoutPanel.GetRow(control);
                    if (lastRow != row)
                    {
                        // Controls are found by names that UpdateMappingsPanel builds from row
                        // index plus one; for example, row 0 holds emailAddress1TextBox and
                        // eventCriterias1ComboBox. This matches because rows are only added or
                        // removed at the end, or rebuilt from zero.
                        lastRow = row;
                        // ComboBox is last UI element in the row, so get the other UI elements
                        emailAddress = ((TextBox)this.Controls.Find("emailAddress" + (lastRow + 1) + "TextBox", true).First())?.Text;
                        description = ((TextBox)this.Controls.Find("description" + (lastRow + 1) + "TextBox", true).First())?.Text;
                        customMessage = ((TextBox)this.Controls.Find("customMessage" + (lastRow + 1) + "TextBox", true).First())?.Text;
                        // The combo box has no selected item when no criteria were offered.
                        // eventCriteria is then null and the row is skipped below.
                        eventCriteria = ((ComboBoxItem<EventCriteriaBase>)((ComboBox)this.Controls.Find("eventCriterias" + (lastRow + 1) + "ComboBox", true).First())?.SelectedItem)?.Value;

                        // all user controls for this row should be completed
                        if (emailAddress != null &&
                            description != null &&
                            customMessage != null &&
                            eventCriteria != null)
                        {
                            // check for placeholder default text
                            if (emailAddress == c_emailAddressPlaceholder) { continue; }
                            // Optional fields still showing their placeholder are stored as empty
                            // strings.
                            if (description == c_descriptionPlaceholder) { description = string.Empty; }
                            if (customMessage == c_customMessagePlaceholder) { customMessage = string.Empty; }

                            // The first invalid address stops validation; the next call starts
                            // again with a new group.
                            if (!UtilityMethods.IsValidEmail(emailAddress))
                            {
                                ValidationMessage = $"{emailAddress} is not a valid email address.";
                                return false;
                            }

                            string emName = EmailMapping.CreateName(newMappingsSmg, emailAddress, description);
                            // TryAdd leaves the dictionary unchanged when CreateName yields a name
                            // already present. Such a row is not counted and trips the
                            // incomplete-mappings check below.
                            newMappingsSmg.Mappings.TryAdd(emName, new EmailMapping(emName, newMappingsSmg, eventCriteria, emailAddress, description, customMessage));

                            // reset for next mapping
                            emailAddress = null;
                            description = null;
                            customMessage = null;
                            eventCriteria = null;
                        }
                    }
                }
            }

            // When every row is skipped (placeholder email or no criterion), there are zero
            // mappings, and that is rejected.
            if (newMappingsSmg.Mappings.Count == 0)
            {
                ValidationMessage = $"You must enter at least one email mapping.";
                return false;
            }

            // validate the number of mappings is matching
            if (newMappingsSmg.Mappings.Count != numberOfEmailMappingsNumericUpDown.Value)
            {
                // Example: with the spinner at 3 and one row left at the email placeholder, there
                // are 2 mappings. Since 2 differs from 3, the user decides whether to continue
                // with just those 2.
                if (MessageBox.Show(this, "One or more email mappings are not completed, continue anyways?", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    ValidationMessage = $"Not all email mappings are completed.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Add the new mappings to the StreamMappingGroup
        /// </summary>
        /// <returns>true if save succeeds</returns>
        public override bool Save()
        {
            // remove existing email mappings
            foreach (var streamMapping in StreamMappingGroupProps.StreamMappingGroup.GetMappings(MappingType.Email))
            {
                // Every existing email mapping is removed by name first, so mappings deleted or
                // renamed on this page do not survive.
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryRemove(streamMapping.Name, out _);
            }

            // add new email mappings
            foreach (var streamMapping in newMappingsSmg.Mappings.Values)
            {
                // Mappings were created against newMappingsSmg, so each one is re-parented to the
                // live group before it is added.
                streamMapping.ParentStreamMappingGroup = StreamMappingGroupProps.StreamMappingGroup;
                StreamMappingGroupProps.StreamMappingGroup.Mappings.TryAdd(streamMapping.Name, streamMapping);
            }

            return true;
        }

        //
        // Event handlers

        private void numberOfEmailMappingsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Every spinner change, including changes made in code, rebuilds rows through here.
            UpdateMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        /// <summary>
        /// Brings the row count to numMappings by appending or dropping rows at the end, leaving
        /// earlier rows and their typed text in place.
        /// </summary>
        private void UpdateMappingsPanel(int numMappings)
        {
            // Warns only when editing, after the first build (rowIndex above 0), and when the new
            // count would drop rows that hold existing mappings. Example: editing 4 mappings and
            // spinning down to 3 asks first; spinning from 6 down to 5 does not.
            if (emToEdit != null && rowIndex > 0 && numMappings < emToEdit.Count)
            {
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of email mappings? " +
                    "If so, click Yes and rows will be removed, the removed rows will not be saved into the stream mapping until you click Finish.",
                    "Decrease Email Mappings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    // Declining returns before any row is touched.
                    return;
                }
            }

            // Default scroll target, replaced only when row 0 is built in this call.
            TextBox firstEmailAddressTextBox = new TextBox();
            // Created on first use and kept across calls, because it must stay aligned with rows
            // built earlier.
            deleteRowCheckBoxes = deleteRowCheckBoxes ?? new List<CheckBox>();

            this.BeginInvokeIfRequired((MethodInvoker)delegate
            {
                mappingsTableLayoutPanel.SuspendLayout();

                // remove rows
                if (previousNumMappings > numMappings)
                {
                    // Drops rows from the end. Going from 5 rows to 3 removes rows 4 and 3
                    // (zero-based) and their checkboxes.
                    for (int i = previousNumMappings; i > numMappings; i--)
                    {
                        UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, i - 1);
                        deleteRowCheckBoxes.RemoveAt(i - 1);
                    }
                }
                else // add rows
                {
                    // Appending starts after the last built row. Going from 2 to 4 builds rows 2
                    // and 3, whose controls are named with 3 and 4, such as emailAddress3TextBox.
                    rowIndex = previousNumMappings;
                    int eventCriteriaCount;
                    for (int i = rowIndex; i < numMappings; i++)
                    {
                        CheckBox deleteCheckBox = new CheckBox
                        {
                            Name = "delete" + (i + 1) + "CheckBox",
                            Visible = false // initially invisible
                        };

                        deleteCheckBox.CheckedChanged += new EventHandler(deleteCheckBox_CheckedChanged);
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        TextBox emailAddressTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = "emailAddress" + (i + 1) + "TextBox"
                        };

                        // if we are editing email mappings and the current row index is less than the list size, set the text
                        if (emToEdit != null && emToEdit.Count > i) { emailAddressTextBox.Text = emToEdit[i].EmailAddress; }
                        // else set the placeholder colors
                        else
                        {
                            // A row without an existing mapping starts with gray placeholder text,
                            // which the Enter and Leave handlers clear and restore.
                            emailAddressTextBox.Text = c_emailAddressPlaceholder;
                            emailAddressTextBox.ForeColor = Color.Gray;
                        }

                        emailAddressTextBox.Enter += emailAddressTextBox_Enter;
                        emailAddressTextBox.Leave += emailAddressTextBox_Leave;

                        // save ref to first textbox for later
                        if (i == 0)
                        {
                            firstEmailAddressTextBox = emailAddressTextBox;
                        }

                        TextBox descriptionTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = "description" + (i + 1) + "TextBox"
                        };

                        if (emToEdit != null && emToEdit.Count > i) { descriptionTextBox.Text = emToEdit[i].Description; }
                        else
                        {
                            descriptionTextBox.Text = c_descriptionPlaceholder;
                            descriptionTextBox.ForeColor = Color.Gray;
                        }

                        descriptionTextBox.Enter += descriptionTextBox_Enter;
                        descriptionTextBox.Leave += descriptionTextBox_Leave;

                        TextBox customMessageTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = "customMessage" + (i + 1) + "TextBox"
                        };

                        if (emToEdit != null && emToEdit.Count > i) { customMessageTextBox.Text = emToEdit[i].CustomMessage; }
                        else
                        {
                            customMessageTextBox.Text = c_customMessagePlaceholder;
                            customMessageTextBox.ForeColor = Color.Gray;
                        }

                        customMessageTextBox.Enter += customMessageTextBox_Enter;
                        customMessageTextBox.Leave += customMessageTextBox_Leave;

                        // add event criteria combo box - dynamically created based on lead stream type
                        ComboBox eventCriteriaComboBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                            Name = "eventCriterias" + (i + 1) + "ComboBox",
                            Sorted = true
                        };
                        // Criterion of this row's existing mapping, if any, used to preselect it.
                        EventCriteriaBase emCriteria = emToEdit != null && emToEdit.Count > i ? emToEdit[i].EventCriteria : null;
                        int selectedIndex = -1;
                        // Copied to a list and sorted by display name, so the counter below
                        // follows that order.
                        List<EventCriteriaBase> ec = rIoTConfig.GRef.EventCriteriaList.ToList();
                        ec.Sort((x, y) => String.Compare(x.GetNameWithType(), y.GetNameWithType()));

                        eventCriteriaCount = 0;
                        foreach (var item in ec)
                        {
                            // Non-numeric lead streams exclude the numeric-only criterion types;
                            // numeric lead streams are offered every criterion.
                            if (isLeadStreamNumericOnly || !EventCriteriaBase.NumericOnlyEventCriteria.Contains(item.Type))
                            {
                                eventCriteriaComboBox.Items.Add(new ComboBoxItem<EventCriteriaBase> { Label = item.GetNameWithType(), Value = item });

                                // eventCriteriaCount counts only the items actually offered, so it
                                // gives the item's position among the added entries rather than
                                // its position in ec.
                                if (emCriteria != null && item == emCriteria) { selectedIndex = eventCriteriaCount; }
                                eventCriteriaCount++;
                            }
                        }
                        eventCriteriaComboBox.DropDownWidth = UtilityMethods.DropDownWidth(eventCriteriaComboBox);
                        // Without a match the first entry is selected; with no offered criteria
                        // nothing is.
                        if (eventCriteriaComboBox.Items.Count > 0)
                        {
                            eventCriteriaComboBox.SelectedIndex = selectedIndex == -1 ? 0 : selectedIndex; // default selected index - let default to first index if this is empty item
                        }

                        // Each new row gets an AutoSize style. Columns 0 to 4 hold the checkbox,
                        // email, description, message and combo box, lining up with the header
                        // labels in the outer panel.
                        mappingsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        mappingsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(emailAddressTextBox, 1, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(descriptionTextBox, 2, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(customMessageTextBox, 3, rowIndex);
                        mappingsTableLayoutPanel.Controls.Add(eventCriteriaComboBox, 4, rowIndex);
                        rowIndex++;
                    }

                    mappingsTableLayoutPanel.RowCount = numMappings;
                }

                // scroll into view
                mappingsTableLayoutPanel.ScrollControlIntoView(firstEmailAddressTextBox);
                // Recorded after the work, so the next call measures its change from the rows
                // actually built.
                previousNumMappings = numMappings;
                mappingsTableLayoutPanel.ResumeLayout();
            });

        }

        /// <summary>
        /// Enables the delete button when any checkbox is checked: the first checked box enables it
        /// and returns, and otherwise each unchecked box leaves it disabled.
        /// </summary>
        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // check if any check boxes are checked, to enable/disable the button
            foreach (CheckBox cb in deleteRowCheckBoxes)
            {
                if (cb.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return; // break early
                }
                else
                {
                    deleteSelectedButton.Enabled = false;
                }
            }
        }

        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            // Deleting only removes entries from emToEdit, so it applies only when editing.
            if (emToEdit == null) return;
            // Refuses when there is only one row.
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only email definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // offset counts removals so far, and i - offset maps row i to its current index in
            // emToEdit. Example: with rows 0 to 3 and rows 1 and 2 checked, row 1 removes index 1,
            // then row 2 removes index 1 again, which now holds the original third mapping.
            int offset = 0;
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                // Checked rows past the end of emToEdit have no existing mapping and are skipped.
                if (deleteRowCheckBoxes[i].Checked && emToEdit.Count > i - offset)
                {
                    emToEdit.RemoveAt(i - offset);
                    offset++;
                }
            }

            // Clear all rows so the rebuild below shows the remaining mappings in order.
            for (int i = previousNumMappings; i > 0; i--)
            {
                UtilityMethods.RemoveTableLayoutRow(mappingsTableLayoutPanel, i - 1);
            }
            // Rows and checkboxes are rebuilt from zero, so any text typed since the page loaded
            // is replaced by emToEdit's values.
            deleteRowCheckBoxes.Clear();
            previousNumMappings = 0;

            // The new count is never below emToEdit.Count, so no shrink warning appears, and with
            // previousNumMappings at 0 every row is rebuilt. If Value changes, ValueChanged also
            // calls UpdateMappingsPanel, and once that build has run the call below adds nothing.
            numberOfEmailMappingsNumericUpDown.Value = (emToEdit.Count == 0 ? 1 : emToEdit.Count);
            UpdateMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            // Marking the event handled stops the control's own wheel handling, so each wheel
            // event moves the value once, by one Increment, whatever the size of Delta.
            var numericUpDown = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;

            // Increment when scrolling up, otherwise decrement
            if (e.Delta > 0)
            {
                // Scrolling up at Maximum stays at Maximum.
                decimal value = numericUpDown.Value + numericUpDown.Increment;

                // Clamp to Min/Max values
                numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(value, numericUpDown.Maximum));
            }
            else
            {
                // Example: with Minimum 1, scrolling down from 1 computes 0 and sets 1.
                decimal value = numericUpDown.Value - numericUpDown.Increment;

                // Clamp to Min/Max values
                numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(value, numericUpDown.Maximum));
            }
        }

        // section added to handle key entry events - eg the "e" character
        private void numberOfEmailMappingsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // Values that do not parse as an int leave the rows as they are.
            if (!int.TryParse(numberOfEmailMappingsNumericUpDown.Value.ToString(), out _))
            {
                return;
            }
            UpdateMappingsPanel((int)numberOfEmailMappingsNumericUpDown.Value);
        }

        private void numberOfEmailMappingsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the whole text on entry, so typing replaces the number.
            numberOfEmailMappingsNumericUpDown.Select(0, numberOfEmailMappingsNumericUpDown.Text.Length);
        }

        #region Placeholder handling

        private void emailAddressTextBox_Enter(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            // Only the placeholder is cleared, so real text stays on re-entry; text typed to match
            // the placeholder exactly is cleared as well.
            if (tb.Text == c_emailAddressPlaceholder)
            {
                tb.Text = string.Empty;
                tb.ForeColor = Color.Black;
            }
        }

        private void emailAddressTextBox_Leave(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            // An emptied box gets its placeholder back, which ControlsCompleted then treats as
            // untouched.
            if (tb.Text == string.Empty)
            {
                tb.Text = c_emailAddressPlaceholder;
                tb.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Same pattern as the email handlers, using the description placeholder.
        /// </summary>
        private void descriptionTextBox_Enter(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            if (tb.Text == c_descriptionPlaceholder)
            {
                tb.Text = string.Empty;
                tb.ForeColor = Color.Black;
            }
        }

        private void descriptionTextBox_Leave(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            if (tb.Text == string.Empty)
            {
                tb.Text = c_descriptionPlaceholder;
                tb.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Same pattern again, using the custom message placeholder.
        /// </summary>
        private void customMessageTextBox_Enter(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            if (tb.Text == c_customMessagePlaceholder)
            {
                tb.Text = string.Empty;
                tb.ForeColor = Color.Black;
            }
        }

        private void customMessageTextBox_Leave(object sender, EventArgs e)
        {
            if (!(sender is TextBox tb)) return;

            if (tb.Text == string.Empty)
            {
                tb.Text = c_customMessagePlaceholder;
                tb.ForeColor = Color.Gray;
            }
        }

        #endregion
    }
}
