/*
 * A wizard page where the user defines a color range as rows of a numeric value, a Select button
 * and a color swatch, which UpdateColorsPanel builds into colorsTableLayoutPanel to match the
 * numberOfColors spinner. When an existing ColorRangeGraphic is passed in, its ColorRange entries
 * prefill the rows by position and per-row delete checkboxes are shown. ControlsCompleted walks
 * the panel's controls and pairs each value box with the swatch after it into a sorted dictionary.
 * Save builds a new ColorRangeGraphic from the dictionary that ControlsCompleted last built.
 * previousNumColors and deleteRowCheckBoxes record the rows that exist, so rows are always added
 * or removed at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using rIoTUi.Wizard;
using rIoTUi;
using rIoTShared;
using rIoTShared.DynamicGraphics;
using System.Linq;
using System.Text.RegularExpressions;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class ColorRangeDynamicGraphicPage1 : WizardPage
    {
        /// <summary>
        /// The graphic being edited, or null when creating one; null hides the delete controls and
        /// leaves new rows empty.
        /// </summary>
        ColorRangeGraphic dynamicGraphicToEdit;
        /// <summary>
        /// Rebuilt from scratch on each ControlsCompleted call, keyed by value, so enumeration runs
        /// from the lowest value up.
        /// </summary>
        SortedDictionary<double, Color> colorRangeDefinitions;


        /// <summary>
        /// Number of rows currently built in the panel; UpdateColorsPanel compares the requested
        /// count against it to know whether to add or remove rows.
        /// </summary>
        int previousNumColors;


        /// <summary>
        /// Grid row where the next generated row is placed; it starts at previousNumColors when
        /// rows are added.
        /// </summary>
        int rowIndex;
        /// <summary>
        /// One delete checkbox per row in row order, so index i belongs to row i; created on the
        /// first UpdateColorsPanel call.
        /// </summary>
        List<CheckBox> deleteRowCheckBoxes;
        /// <summary>
        /// Shown in gray in an empty value box; ControlsCompleted treats a box still holding it as
        /// unfilled.
        /// </summary>
        const string c_valuePlaceholder = "Enter numeric value..";

        /// <summary>
        /// Lets LoadPage build rows only on its first call, so returning to this page keeps the
        /// user's edits.
        /// </summary>
        bool firstLoad = true;

        /// <summary>
        /// A non-null argument is cast to ColorRangeGraphic, so any other DynamicGraphicBase type
        /// throws InvalidCastException here.
        /// </summary>
        public ColorRangeDynamicGraphicPage1(DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            dynamicGraphicToEdit = (ColorRangeGraphic)_dynamicGraphicToEdit;

            deleteAllCheckBox.Visible = dynamicGraphicToEdit != null;
            deleteSelectedButton.Visible = deleteAllCheckBox.Visible;

            // Routes wheel scrolling on the spinner through ScrollHandlerFunction, which steps and
            // clamps the value itself.
            numberOfColors.MouseWheel += new MouseEventHandler(ScrollHandlerFunction);

            ToolTip = "Configure the properties for the color range dynamic graphic that you wish to create.";
        }


        public override void LoadPage()
        {
            int verticalScrollbarWidth = SystemInformation.VerticalScrollBarWidth;

            if (dynamicGraphicToEdit != null)
            {
                if (firstLoad)
                {
                    // The spinner's minimum is 1, so an existing graphic with an empty range still
                    // gets one row.
                    numberOfColors.Value = ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count > 0 ? ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count : 1;
                }
            }
            else
            {
                // With nothing stored there is nothing to delete, so delete-all stays unusable.
                deleteAllCheckBox.Enabled = false;
            }

            if (firstLoad)
            {
                colorsTableLayoutPanel.RowStyles.Clear(); // Prevents additional, unwanted rows from being duplicated

                UpdateColorsPanel((int)numberOfColors.Value);

                firstLoad = false;
            }
        }


        /// <summary>
        /// Controls are visited in the order they were added: checkbox, value box, button and
        /// swatch for each row. A value parsed from a TextBox is therefore still in lastValue when
        /// that row's PictureBox is reached. For example, rows "10"/red and "20"/blue give {10:
        /// red, 20: blue}.
        /// </summary>
        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            colorRangeDefinitions = new SortedDictionary<double, Color>();
            // Carries the most recently parsed value forward to the next swatch in the loop.
            double lastValue = -1;
            foreach (Control control in colorsTableLayoutPanel.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    string currentValueString = ((TextBox)control).Text;

                    if (currentValueString == c_valuePlaceholder)
                    {
                        ValidationMessage = $"All definitions must be filled out, \"{currentValueString}\" is not.";
                        return false;
                    }

                    if (!double.TryParse(currentValueString, out lastValue))
                    { 
                        ValidationMessage = $"Values must be valid numbers, \"{currentValueString}\" is not.";
                        return false;
                    }

                    // Rejects any value not greater than all earlier ones: after 10, both 5 and a
                    // second 10 fail, so duplicate keys never reach the dictionary.
                    if (colorRangeDefinitions.Any(kvp => kvp.Key >= lastValue))
                    {
                        ValidationMessage = $"Values must be in increasing order, {lastValue} is less than or equal to a preceding definition in the range.";
                        return false;
                    }
                }
                else if (control.GetType() == typeof(PictureBox))
                {
                    PictureBox selectedColorPictureBox = control as PictureBox;

                    // New swatches start Transparent, so this color means no color was ever picked
                    // for that row.
                    if (selectedColorPictureBox.BackColor == Color.Transparent)
                    {
                        ValidationMessage = "All definitions must be filled out with colors selected.";
                        return false;
                    }
                    else
                    {
                        colorRangeDefinitions[lastValue] = selectedColorPictureBox.BackColor;
                    }
                }
            }

            // Each complete row adds exactly one pair, so a count below the spinner's value means
            // some row did not produce one.
            if (colorRangeDefinitions.Count != numberOfColors.Value)
            {
                ValidationMessage = "You must complete all definitions. One or more is not complete.";
                return false;
            }

            return true;
        }


        public override bool Save()
        {
            // Create a ColorRangeEffect where the map is the dictionary of values/colors we just built:
            ColorRangeEffect newColorRangeEffect = new ColorRangeEffect(colorRangeDefinitions);
            // Pass this newly created ColorRangeEffect into our constructor, along with the other properties:
            ConfigureDynamicGraphicProps.DynamicGraphic = new ColorRangeGraphic(ConfigureDynamicGraphicProps.Name,   // New dynamic graphic's name
                                                                                -1, // Default value for initial svg manipulation
                                                                                Color.Empty, // Default color for initial svg manipulation
                                                                                newColorRangeEffect,    /* The event effect we just created above 
                                                                                                         * with the dictionary of colors, we pass that in.
                                                                                                         */
                                                                                ConfigureDynamicGraphicProps.ServerDeviceCategory,  // Device Category instance tied to this graphic
                                                                                ConfigureDynamicGraphicProps.ServerDeviceName,  // Device Name instance tied to this graphic
                                                                                ConfigureDynamicGraphicProps.ServerStreamName,  // Stream Name instance tied to this graphic
                                                                                ConfigureDynamicGraphicProps.MappedSvgName);    // The SVG file name this graphic will impact/manipulate

            // Reports success without further checks; all validation happens in ControlsCompleted.
            return true;
        }


        /// <summary>
        /// Runs on every value change, including values set in code such as in LoadPage and
        /// deleteSelectedButton_Click.
        /// </summary>
        private void numberOfRecipientsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateColorsPanel((int)numberOfColors.Value);
        }


        /// <summary>
        /// Adds or removes rows at the end until the panel has _numColors rows. The confirmation
        /// compares against the stored ColorRange count rather than the current rows, and answering
        /// No returns with the rows unchanged while the spinner keeps its new value.
        /// </summary>
        private void UpdateColorsPanel(int _numColors)
        {
            // Make sure we're not decreasing the number of rows before the user ever got a chance to see and verify all the information
            if (dynamicGraphicToEdit != null && _numColors < ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count)
            {
                DialogResult areYouSureResult = MessageBox.Show(this,
                                                                "Are you sure you wish to decrease the number of colors? If so, click Yes and " +
                                                                "rows will be removed, the removed rows will not be saved into the color range " + 
                                                                "definition until you click Finish though.",
                                                                "Decrease Colors?",
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button2);
                if (areYouSureResult != DialogResult.Yes)
                {
                    return;
                }
            }


            // Stays a detached placeholder unless row 0 is built here, which happens only when
            // growing from zero rows.
            TextBox firstValueTextBox = new TextBox();

            deleteRowCheckBoxes = deleteRowCheckBoxes ?? new List<CheckBox>();

            // All panel changes run inside one SuspendLayout/ResumeLayout pair so the grid lays
            // out once per update.
            UtilityMethods.BeginInvokeIfRequired(this, delegate ()
            {
                colorsTableLayoutPanel.SuspendLayout();

                // The row set is changing, so a previous select-all no longer applies.
                deleteAllCheckBox.Checked = false;

                if (previousNumColors > _numColors)
                {
                    // Works from the last row backward, e.g. going from 5 to 3 removes row 4 then
                    // row 3, and drops the matching checkbox entries so the list stays aligned
                    // with the rows.
                    for (int i = previousNumColors; i > _numColors; --i)
                    {
                        UtilityMethods.RemoveTableLayoutRow(colorsTableLayoutPanel, i - 1);
                        deleteRowCheckBoxes.RemoveAt(i - 1);
                    }
                }
                else
                {
                    // New rows continue after the existing ones, e.g. going from 2 to 4 builds
                    // rows 2 and 3; control names use i + 1, so these are numbered 3 and 4.
                    rowIndex = previousNumColors;
                    for (int i = rowIndex; i < _numColors; ++i)
                    {
                        // Generate a delete CheckBox
                        CheckBox deleteCheckBox = new CheckBox()
                        {
                            Enabled = dynamicGraphicToEdit != null,
                            Name = $"delete{(i + 1)}CheckBox",
                            Visible = dynamicGraphicToEdit != null
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged; // Make sure we update the enablement of the Delete Selected button whenever one of these get rows gets checked
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        // Generate a TextBox to hold values
                        TextBox valueTextBox = new TextBox
                        {
                            Dock = DockStyle.Fill,
                            Name = $"value{(i + 1)}TextBox"
                        };
                        // Prefills from the stored range by position i; rows past the stored
                        // entries get the gray placeholder instead.
                        if (dynamicGraphicToEdit != null && ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count > i)
                        {
                            valueTextBox.Text = ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.ElementAt(i).Key.ToString();
                        }
                        else
                        {
                            valueTextBox.Text = c_valuePlaceholder;
                            valueTextBox.ForeColor = Color.Gray;
                        }
                        valueTextBox.Enter += valueTextBox_Enter;
                        valueTextBox.Leave += valueTextBox_Leave;

                        // Store a ref to the first value box to help us scroll to it whenever we add rows
                        if (i == 0)
                        {
                            firstValueTextBox = valueTextBox;
                        }

                        // Generate a button to select the color
                        Button selectColorButton = new Button
                        {
                            Height = valueTextBox.Height,
                            Text = "Select",
                            Name = $"selectColor{(i + 1)}Button"
                        };
                        selectColorButton.Click += selectColorButton_Click;

                        // Generate a PictureBox to show what color is selected
                        PictureBox selectedColorPictureBox = new PictureBox
                        {
                            Height = valueTextBox.Height,
                            BackColor = Color.Transparent,
                            Name = $"selectedColor{(i + 1)}PictureBox"
                        };

                        // Rows without a stored entry keep a Transparent swatch, which
                        // ControlsCompleted rejects until a color is chosen.
                        if (dynamicGraphicToEdit != null && ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count > i)
                        {
                            selectedColorPictureBox.BackColor = ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.ElementAt(i).Value;
                        }

                        // Each row gets an auto-sized style; column 4 is left empty as a margin
                        // matching the header layout.
                        colorsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        colorsTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        colorsTableLayoutPanel.Controls.Add(valueTextBox, 1, rowIndex);
                        colorsTableLayoutPanel.Controls.Add(selectColorButton, 2, rowIndex);
                        colorsTableLayoutPanel.Controls.Add(selectedColorPictureBox, 3, rowIndex);

                        ++rowIndex;
                    }

                    // Assign rowcount post adding all rows
                    colorsTableLayoutPanel.RowCount = _numColors;
                }

                colorsTableLayoutPanel.ScrollControlIntoView(firstValueTextBox);
                // Recorded here so the next call, and the key and delete handlers, compare against
                // what was actually built.
                previousNumColors = _numColors;

                colorsTableLayoutPanel.ResumeLayout(true);
            });
        }


        /// <summary>
        /// Configures and shows a ColorPicker that when a color is selected will be assigned as the color to the color range definition corresponding to the Select button clicked
        /// There's some regex to check the name of the calling Select button to assign the proper color picture box the color
        /// </summary>
        /// <param name="sender">The calling Select button</param>
        /// <param name="e"></param>
        private void selectColorButton_Click(object sender, EventArgs e)
        {
            try
            {
                Button callingButton = sender as Button;

                if (selectColorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // For "selectColor3Button" the first digit run is "3", which selects
                    // "selectedColor3PictureBox"; Find searches this page's child controls
                    // recursively.
                    int callingIndex = int.Parse(Regex.Match(callingButton.Name, @"\d+").Value);    // Get the index of the calling button from its control name
                    (this.Controls.Find($"selectedColor{callingIndex}PictureBox", true).FirstOrDefault() as PictureBox).BackColor = selectColorDialog.Color;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a name with no matching picture box, is logged as an error
                // event rather than propagated to the dialog.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, $"Error selecting the color for dynamic graphics color range definition: {ex.ToString()}"), false);
            }
        }


        /// <summary>
        /// Returns at the first checked box with the button enabled; each unchecked box before it
        /// disables the button, and an empty list leaves the button as it was.
        /// </summary>
        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // If any row is checked, enable the delete selected button
            // Else, disable it.
            foreach (CheckBox rowCheckBox in deleteRowCheckBoxes)
            {
                if (rowCheckBox.Checked)
                {
                    this.deleteSelectedButton.Enabled = true;
                    return;
                }
                else
                {
                    this.deleteSelectedButton.Enabled = false;
                }
            }
        }


        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            // Deletion edits the stored graphic, so there is nothing to do when creating a new
            // one.
            if (dynamicGraphicToEdit == null)
            {
                return;
            }

            // Refuses when only one row exists, keeping at least one definition.
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only recipient.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int numDeleted = 0;
            // Removes checked entries directly from the edited graphic's ColorRange, before Finish
            // is pressed. numDeleted shifts the index because each removal moves later entries
            // down one. With rows 1 and 2 checked, i = 1 removes element 1, then i = 2 removes
            // element 1 again, which was originally row 2. Checked rows past the stored entries
            // are skipped.
            for (int i = 0; i < deleteRowCheckBoxes.Count; ++i)
            {
                if (deleteRowCheckBoxes[i].Checked && ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count > i - numDeleted)
                {
                    double key = ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.ElementAt(i - numDeleted).Key;
                    ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Remove(key);
                    ++numDeleted;
                }
            }

            // Every row is torn down and previousNumColors reset to 0, so the rebuild prefills
            // only from the entries that remain; text typed into rows is discarded.
            for (int i = previousNumColors; i > 0; --i)
            {
                UtilityMethods.RemoveTableLayoutRow(colorsTableLayoutPanel, i - 1);
            }
            deleteRowCheckBoxes.Clear();
            previousNumColors = 0;

            // Setting Value raises ValueChanged when the count changes, which rebuilds the rows.
            // Otherwise the call below rebuilds them.
            numberOfColors.Value = ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count > 0 ? ((ColorRangeEffect)dynamicGraphicToEdit.EventEffect).ColorRange.Count : 1;
            UpdateColorsPanel((int)numberOfColors.Value);
        }


        private void deleteAllCheckBox_Changed(object sender, EventArgs e)
        {
            // Copies the header box's state to every CheckBox in the panel; each change fires
            // deleteCheckBox_CheckedChanged, which updates the Delete Selected button.
            bool setValue = deleteAllCheckBox.Checked;
            foreach (Control control in colorsTableLayoutPanel.Controls)
            {
                if (control.GetType() == typeof(CheckBox))
                {
                    (control as CheckBox).Checked = setValue;
                }
            }
        }


        /// <summary>
        /// Handles values typed into the spinner. Nothing happens when the count already equals the
        /// rows built, so keys that leave the value unchanged do no work.
        /// </summary>
        private void numberOfColorsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int result;
            if (!int.TryParse(numberOfColors.Value.ToString(), out result) || result == previousNumColors)
            {
                return; // Still typing
            }

            UpdateColorsPanel(result);
        }


        private void numberOfColorsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the whole text on entry so typing replaces the current count instead of
            // appending to it.
            numberOfColors.Select(0, numberOfColors.Text.Length);
        }


        /// <summary>
        /// Marking the event handled keeps the control from also applying its own wheel step. Each
        /// wheel event moves by one Increment, clamped to the range; e.g. at the minimum 1,
        /// scrolling down computes 0 and stays at 1.
        /// </summary>
        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;
            decimal value = nud.Value + (e.Delta > 0 ? nud.Increment : -nud.Increment);
            nud.Value = Math.Max(nud.Minimum, Math.Min(value, nud.Maximum));
        }


        private void valueTextBox_Enter(object sender, EventArgs e)
        {
            TextBox callingTextBox = sender as TextBox;
            // Clears the placeholder on focus so the user types into an empty box in normal color.
            if (callingTextBox.Text == c_valuePlaceholder)
            {
                callingTextBox.Text = string.Empty;
                callingTextBox.ForeColor = Color.Black;
            }
        }


        private void valueTextBox_Leave(object sender, EventArgs e)
        {
            TextBox callingTextBox = sender as TextBox;
            // An empty box gets the placeholder back, which ControlsCompleted reports as unfilled.
            if (callingTextBox.Text == string.Empty)
            {
                callingTextBox.Text = c_valuePlaceholder;
                callingTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
