/*
 * Drives a wizard page where the user builds a REST endpoint's tags as key/value rows, either from
 * scratch or prefilled from an endpoint being edited. The number box sets the row count, and
 * UpdateTagsPanel adds or trims rows against previousNumTags so that text already typed survives.
 * ControlsCompleted reads the key and value text boxes back into endpointTagDefs and checks them.
 * Save then replaces the tags of the static RestEndpointProps.RestEndpoint with that map, so it
 * relies on ControlsCompleted having run first. In edit mode, per-row check boxes let the user
 * remove tags from the edited endpoint at once, after which all rows are rebuilt.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.RestApi;
using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditRestEndpoint
{
    public partial class AddOrEditRestEndpointPage2 : WizardPage
    {
        /// <summary>
        /// Null means the page adds a new endpoint. Otherwise it edits this one, which shows the
        /// delete controls and prefills the rows from its Tags by position.
        /// </summary>
        private RestEndpoint restEndpointToEdit                 = null;

        /// <summary>
        /// Assigned only in ControlsCompleted, which builds a fresh map on every call.
        /// </summary>
        private ConcurrentDictionary<string, string> endpointTagDefs;
        /// <summary>
        /// Limits the add-mode row build in LoadPage to the first load, so revisiting the page
        /// keeps the rows typed so far.
        /// </summary>
        private bool firstLoad                                  = true;
        /// <summary>
        /// Set when the user declines to add tags; Save then returns without touching the
        /// endpoint's tags.
        /// </summary>
        private bool forceSave                                  = false;
        /// <summary>
        /// Number of rows built now. UpdateTagsPanel compares a new count against it to decide
        /// whether to add or trim rows, and deleteSelectedButton_Click counts it down to zero to
        /// empty the panel.
        /// </summary>
        private int previousNumTags                             = 0;
        private int rowIndex                                    = 0;
        /// <summary>
        /// One check box per row, with index i belonging to row i, kept in step as rows are added
        /// and removed.
        /// </summary>
        private List<CheckBox> deleteRowCheckBoxes              = new List<CheckBox>();

        /// <summary>
        /// Placeholders are compared exactly, so a key or value typed as exactly this text counts
        /// as not filled in.
        /// </summary>
        private const string c_tagKeyPlaceholder                = "Enter key..";
        private const string c_tagValuePlaceholder              = "Enter value..";

        /// <summary>
        /// Instantiate a new AddOrEditRestEndpointPage2. By default this is used to add a rest endpoint. If a rest endpoint to edit is passed the this page will be used to edit the rest endpoint. 
        /// </summary>
        /// <param name="_restEndpointToEdit"></param>
        public AddOrEditRestEndpointPage2(RestEndpoint _restEndpointToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            restEndpointToEdit = _restEndpointToEdit;
            // Row deletion is offered only when editing, since it removes the edited endpoint's
            // existing tags.
            deleteAllCheckBox.Visible = restEndpointToEdit != null;
            deleteSelectedButton.Visible = restEndpointToEdit != null;
            
            // Replaces the default wheel stepping with one step per wheel event; see
            // ScrollHandlerFunction.
            numberOfTagsNumericUpDown.MouseWheel += ScrollHandlerFunction;
            ToolTip = "Add as many tags to the created REST endpoint as you desire. \nThese will be sent to the server as JSON in key:value format.";
        }

        public override void LoadPage()
        {
            if (restEndpointToEdit == null)
            {
                // In add mode the user may skip tags. Answering No forces the save and completes
                // the wizard, and the rest of the method still runs.
                if (MessageBox.Show(this, "Would you like to add tags to this endpoint now?", "Add Tags?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    forceSave = true;
                    ExplorerForm.Wizard.NotifyWizardCompleted();
                }
            }
            else
            {
                // The number box has a minimum of 1, so an endpoint with no tags gets one empty
                // row. Setting Value fires ValueChanged only when the value differs. The explicit
                // call covers the same-value case, such as an endpoint with one tag while the box
                // already shows 1.
                numberOfTagsNumericUpDown.Value = restEndpointToEdit.Tags.Count == 0 ? 1 : restEndpointToEdit.Tags.Count;
                UpdateTagsPanel((int)numberOfTagsNumericUpDown.Value);
                return;
            }
            
            // Delete-all has nothing to act on in add mode, because the row check boxes are hidden
            // and disabled there.
            deleteAllCheckBox.Enabled = false;
            if (firstLoad)
            {
                UpdateTagsPanel((int)numberOfTagsNumericUpDown.Value);
                firstLoad = false;
            }
        }

        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;
            endpointTagDefs = new ConcurrentDictionary<string, string>();
            // False means the next text box is a row's key, true means its value. The panel holds
            // each row's key box before its value box, and check boxes are skipped, so the boxes
            // alternate.
            bool isParsingKeys = false;

            string tagKey = string.Empty;
            foreach (Control control in tagsTableLayoutPanel.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    string value = ((TextBox)control).Text;
                    if (!isParsingKeys)
                    {
                        tagKey = value;
                        // Placeholder and empty keys are not stored, yet the toggle still flips.
                        // The row's value box is then read as that row's value and dropped.
                        if (value != c_tagKeyPlaceholder)
                        {
                            if (endpointTagDefs.ContainsKey(value))
                            {
                                ValidationMessage = $"Tag keys must be unique, \"{value}\" was defined twice.";
                                return false;
                            }

                            if (!string.IsNullOrEmpty(value))
                            {
                                endpointTagDefs.TryAdd(value, string.Empty);
                            }
                        }
                        isParsingKeys = true;
                    }
                    else
                    {
                        // A value is kept only against its own row's key, when that key was
                        // stored. Placeholder text leaves it as an empty string.
                        if (endpointTagDefs.ContainsKey(tagKey) && value != c_tagValuePlaceholder)
                            endpointTagDefs[tagKey] = value;
                        isParsingKeys = false;
                    }
                }
            }

            // Compares the stored keys with the row count. For example, 3 rows with one key left
            // as placeholder store 2 keys; since 2 != 3, the user is asked, and Yes accepts the
            // incomplete rows.
            if (endpointTagDefs.Count != numberOfTagsNumericUpDown.Value)
            {
                if (MessageBox.Show(this, "One or more tag definitions is not completed, continue anyways?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    return true;

                ValidationMessage = "Not all tag definitions are completed.";
                return false;
            }
            return true;
        }

        public override bool Save()
        {
            // The user declined to add tags in LoadPage, so the endpoint's tags stay as they are.
            if (forceSave)
                return true;

            // Rows map to endpoint tags by position (ElementAt), so each removal shifts later tags
            // down one index. For example, with rows 1 and 2 checked, row 1 removes index 1, then
            // row 2 maps to index 2 - 1 = 1.
            // The rows are the endpoint's whole tag set, so edited values and removed rows count.
            RestEndpointProps.RestEndpoint.Tags.Clear();
            foreach (KeyValuePair<string, string> pair in endpointTagDefs)
                RestEndpointProps.RestEndpoint.Tags.TryAdd(pair.Key, pair.Value);
            
            return true;
        }

        #region callback methods
        private void numberOfTagsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateTagsPanel((int)numberOfTagsNumericUpDown.Value);
        }

        private void UpdateTagsPanel(int numTags)
        {
            // Only shrinking below the edited endpoint's tag count asks for confirmation, with No
            // as the default button. Answering No returns before any row is changed.
            if (restEndpointToEdit != null && numTags < restEndpointToEdit.Tags.Count)
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of tags? If so, click Yes and rows will be removed, the removed rows will not be saved into the endpoint definition until you click Finish though.", "Decrease Tags?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            
            TextBox firstTagKeyTextBox = new TextBox();
            UtilityMethods.BeginInvokeIfRequired(this, (MethodInvoker)(() =>
            {
                tagsTableLayoutPanel.SuspendLayout();

                // Unchecking delete-all also unchecks every row box through
                // deleteAllCheckBox_Changed. This happens only if it was checked, since
                // CheckedChanged fires only on a change.
                deleteAllCheckBox.Checked = false;
                if (previousNumTags > numTags)      // if decreasing number of props, just remove the extra rows at the end, instead of recreating each prop row
                {
                    // Trims rows from the end and keeps the text in the remaining rows. For
                    // example, going from 5 to 3 removes zero-based rows 4 and then 3, together
                    // with their check boxes.
                    for (int i = previousNumTags; i > numTags; i--)
                    {
                        UtilityMethods.RemoveTableLayoutRow(tagsTableLayoutPanel, i - 1);
                        deleteRowCheckBoxes.RemoveAt(i - 1);
                    }
                }
                else
                {
                    // Builds only rows from previousNumTags upward, so existing rows keep their
                    // text; going from 2 to 4 builds rows 2 and 3.
                    rowIndex = previousNumTags;
                    for (int i = rowIndex; i < numTags; i++)
                    {
                        CheckBox deleteCheckBox = new CheckBox
                        {
                            Enabled = restEndpointToEdit != null,
                            Name = "delete" + (i + 1).ToString() + "CheckBox",
                            Visible = restEndpointToEdit != null
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged;
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        TextBox tagKeyTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = "tagKey" + (i + 1).ToString() + "TextBox",
                        };
                        // Row i shows the i-th tag in the enumeration of the edited endpoint's
                        // Tags. Rows past the tag count get the grey placeholder.
                        if (restEndpointToEdit != null && restEndpointToEdit.Tags.Count > i)                  // prop already exists, load it's info in..
                        {
                            tagKeyTextBox.Text = restEndpointToEdit.Tags.ElementAt(i).Key;
                        }
                        else                                                                                        // creating a new table cell for new prop
                        {
                            tagKeyTextBox.Text = c_tagKeyPlaceholder;
                            tagKeyTextBox.ForeColor = Color.Gray;
                        }
                        tagKeyTextBox.Enter += tagKeyTextBox_Enter;
                        tagKeyTextBox.Leave += tagKeyTextBox_Leave;

                        if (i == 0)
                            firstTagKeyTextBox = tagKeyTextBox;                                                     // assign it so we can scroll down to it later

                        TextBox tagValueTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = "tagValue" + (i + 1).ToString() + "TextBox",
                        };
                        if (restEndpointToEdit != null && restEndpointToEdit.Tags.Count > i)                  // prop already exists, load it's info in..
                        {
                            tagValueTextBox.Text = restEndpointToEdit.Tags.ElementAt(i).Value;
                        }
                        else                                                                                        // creating a new table cell for new prop
                        {
                            tagValueTextBox.Text = c_tagValuePlaceholder;
                            tagValueTextBox.ForeColor = Color.Gray;
                        }
                        tagValueTextBox.Enter += tagValueTextBox_Enter;
                        tagValueTextBox.Leave += tagValueTextBox_Leave;

                        // Each row gets an AutoSize style, and its three controls go into columns
                        // 0 to 2, leaving column 3 empty.
                        tagsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        tagsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        tagsTableLayoutPanel.Controls.Add(tagKeyTextBox, 1, rowIndex);
                        tagsTableLayoutPanel.Controls.Add(tagValueTextBox, 2, rowIndex);
                        rowIndex++;
                    }
                    tagsTableLayoutPanel.RowCount = numTags;
                }
                tagsTableLayoutPanel.ScrollControlIntoView(firstTagKeyTextBox);               // scrolling to the first prop key, because the scroll really screws up the labels
                // Recorded only after the rows are changed, so the next call compares against the
                // rows actually built.
                previousNumTags = numTags;
                tagsTableLayoutPanel.ResumeLayout(true);
            })); 
        }

        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Any checked box enables the button and returns at once. An unchecked box disables it
            // and the loop moves on, so boxes [off, on] end with the button enabled. With no boxes
            // the state is left unchanged.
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

        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            // Deletion acts only on an edited endpoint's existing tags.
            if (restEndpointToEdit == null) return;

            int rowOffset = 0;  // row offset is how many rows we've removed
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                // Checked rows beyond the endpoint's remaining tag count are new rows, so they are
                // skipped. A removal changes restEndpointToEdit.Tags right away, not at Save.
                if (deleteRowCheckBoxes[i].Checked && restEndpointToEdit.Tags.Count > (i - rowOffset))
                {
                    string value;
                    restEndpointToEdit.Tags.TryRemove(restEndpointToEdit.Tags.ElementAt(i - rowOffset).Key, out value);
                    rowOffset++;
                }
            }
            // The rows are built again from the remaining tags, as the kept rows would otherwise
            // show the texts of the rows that were in their places.
            for (; previousNumTags > 0; previousNumTags--)
                UtilityMethods.RemoveTableLayoutRow(tagsTableLayoutPanel, previousNumTags - 1);
            deleteRowCheckBoxes.Clear();
            // After the loop, previousNumTags is 0 and the check box list is empty, so
            // UpdateTagsPanel rebuilds every row from the remaining tags. numTags equals the
            // remaining count, or 1 when none remain, so the decrease prompt does not show. The
            // explicit call builds the rows when Value is unchanged and ValueChanged does not
            // fire.
            numberOfTagsNumericUpDown.Value = restEndpointToEdit.Tags.Count == 0 ? 1 : restEndpointToEdit.Tags.Count;
            UpdateTagsPanel((int)numberOfTagsNumericUpDown.Value);
        }

        private void deleteAllCheckBox_Changed(object sender, EventArgs e)
        {
            // Applies one state to every row check box. Each change raises
            // deleteCheckBox_CheckedChanged, which updates the delete button.
            bool checkedState = deleteAllCheckBox.Checked;
            foreach (Control cell in tagsTableLayoutPanel.Controls)
            {
                if (cell.GetType() == typeof(CheckBox))
                    (cell as CheckBox).Checked = checkedState;
            }
        }

        private void numberOfTagsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // Value is converted through its text; if that text does not parse as an int, the rows
            // stay unchanged. A call with an unchanged count adds and removes nothing.
            if (!int.TryParse(numberOfTagsNumericUpDown.Value.ToString(), out int value)) return;
            UpdateTagsPanel(value);
        }

        private void numberOfTagsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects all the text so that typing replaces the current count.
            numberOfTagsNumericUpDown.Select(0, numberOfTagsNumericUpDown.Text.Length);
        }

        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;
            decimal value = numericUpDown.Value + ((e.Delta > 0) ? numericUpDown.Increment : -numericUpDown.Increment);
            // Keeps the box in range. At the minimum of 1, a downward scroll gives 0, which is
            // raised back to 1.
            numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(value, numericUpDown.Maximum));
        }

        private void tagKeyTextBox_Enter(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Clears the grey placeholder on entry so the user types into an empty box.
            if (textBox.Text == c_tagKeyPlaceholder)
            {
                textBox.Text = string.Empty;
                textBox.ForeColor = Color.Black;
            }
        }

        private void tagKeyTextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Only a fully empty box gets the placeholder back. Whitespace stays, and
            // ControlsCompleted stores it as a key.
            if (textBox.Text == string.Empty)
            {
                textBox.Text = c_tagKeyPlaceholder;
                textBox.ForeColor = Color.Gray;
            }
        }

        private void tagValueTextBox_Enter(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.Text == c_tagValuePlaceholder)
            {
                textBox.Text = string.Empty;
                textBox.ForeColor = Color.Black;
            }
        }

        private void tagValueTextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // An emptied value box shows the placeholder again, which ControlsCompleted keeps as
            // an empty value.
            if (textBox.Text == string.Empty)
            {
                textBox.Text = c_tagValuePlaceholder;
                textBox.ForeColor = Color.Gray;
            }
        }
        #endregion
    }

    /// <summary>
    /// Static holder for the endpoint being built and its name before editing. As static state it
    /// is shared by every page and outlives any one of them.
    /// </summary>
    public static class RestEndpointProps
    {
        public static string NameBeforeEdit;
        public static RestEndpoint RestEndpoint;

        /// <summary>
        /// Resets both fields to null. Save reads RestEndpoint.Tags, so RestEndpoint must be set
        /// again before Save runs.
        /// </summary>
        public static void ClearAllProps()
        {
            NameBeforeEdit              = null;
            RestEndpoint                = null;
        }
    }
}
