/*
 * Wizard page that collects names for copies of one device and turns them into new Device objects.
 * The page keeps one text box per clone in clonesTableLayoutPanel. UpdateClonesPanel adds or
 * removes rows whenever the clone count or the naming choice changes, and tracks how many rows
 * exist in previousNumClones. In index mode the boxes get generated names and are disabled; in
 * custom mode they start with a gray placeholder that the Enter and Leave handlers swap in and
 * out. ControlsCompleted checks every box and rebuilds newClonedDevices with copied streams, and
 * Save hands whatever list it last built to CloneAssetProps.
 */
using rIoTShared;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



namespace norraVio.WizardTemplates.CloneAsset
{
    public partial class CloneDevicePage1 : WizardPage
    {
        #region Variable declarations 

        /// <summary>
        /// The device being copied. Its name, description, category and streams feed each clone,
        /// and its category is where clone names must be unique.
        /// </summary>
        Device originalDevice;
        /// <summary>
        /// Stays null until the combo box handler runs, and ControlsCompleted treats null as no
        /// convention chosen.
        /// </summary>
        string namingConventionSelected;
        /// <summary>
        /// Rebuilt by every ControlsCompleted call; until then it is empty, which is what Save
        /// would pass on.
        /// </summary>
        List<Device> newClonedDevices = new List<Device>();

        /// <summary>
        /// Lowercase substrings matched against the lowercased combo box items, e.g. "Index (dev1,
        /// dev2, ..., dev[n])" contains "index".
        /// </summary>
        const string index = "index";
        const string custom = "custom";
        /// <summary>
        /// Number of clone rows currently in the panel. It starts at 0, and UpdateClonesPanel
        /// compares the new count against it.
        /// </summary>
        int previousNumClones;
        /// <summary>
        /// Next panel row to fill while rows are being added.
        /// </summary>
        int rowIndex;
        /// <summary>
        /// A box that still holds exactly this text counts as unnamed.
        /// </summary>
        const string c_cloneNamePlaceholder = "Enter clone name..";

        #endregion 

        #region Wizard Page methods 


        /// <summary>
        /// Adding onto the generic WizardPage to add more intialized fields such as increment method along with the property of autofilling the page up until 
        /// the bottom or right panel in the WizardForm. 
        /// </summary>
        public CloneDevicePage1(Device _originalDevice)
        {
            InitializeComponent();
            originalDevice = _originalDevice;
            this.Dock = DockStyle.Fill;
            // Replaces the control's own wheel stepping with ScrollHandlerFunction.
            numberOfClonesNumericUpDown.MouseWheel += new MouseEventHandler(ScrollHandlerFunction);
            ToolTip = "Create as many clones of the selected device as you wish. Names must be unique within the category.";
        } // CloneDevicePage1

        public override void LoadPage()
        {
            if (!IsHandleCreated)
                CreateHandle();

            // Going from no selection to item 0 raises SelectedIndexChanged, which sets the index
            // convention and builds the rows. The call after it then finds the count unchanged and
            // adds no rows.
            namingConventionComboBox.SelectedIndex = 0; 
            UpdateClonesPanel((int)numberOfClonesNumericUpDown.Value);
        } // LoadPage

        public override bool ControlsCompleted()
        {
            bool ret = true;

            // Cleared first so repeated calls don't pile up clones from earlier passes.
            newClonedDevices.Clear();

            // This failure does not stop the loop. A box check that fails later overwrites
            // ValidationMessage and returns; if none fails, the list is still built and false is
            // returned.
            if (String.IsNullOrEmpty(namingConventionSelected))
            {
                ValidationMessage = "Select a naming convention.";
                ret = false;
            }

            string cloneName = String.Empty;

            // Boxes come in the order they were added, which is row order. So the duplicate check
            // only compares with earlier rows: names "A", "B", "A" fail at the third box.
            foreach (Control control in clonesTableLayoutPanel.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    cloneName = ((TextBox)control).Text;

                    if (cloneName == c_cloneNamePlaceholder)
                    {
                        ValidationMessage = "Enter a name for every clone.";
                        return false;
                    }

                    else if (cloneName == originalDevice.Name)
                    {
                        ValidationMessage = "There was an error with creating new clone device: one of the cloned devices shares the original device's name.";
                        return false;
                    }

                    else if (rIoTConfig.GRef.AllDeviceCategoryDictionaries[originalDevice.Category].ContainsKey(cloneName))
                    {
                        ValidationMessage = "There was an error with creating new clone device: there is already a device named " + cloneName + " in the clone's device category.";
                        return false;
                    }

                    else if (newClonedDevices.Any(ncd => ncd.Name == cloneName))
                    {
                        ValidationMessage = "There was an error with creating new clone device on ATT server: two of the cloned device names are the same, use unique device names.";
                        return false;  
                    }

                    // Each clone takes the original's description and category, but gets a new
                    // empty ConcurrentDictionary instead of anything taken from the original.
                    Device newClonedDevice = new Device(cloneName, originalDevice.Description, new ConcurrentDictionary<string, object>(), originalDevice.Category);
                      
                    // Streams are keyed by name, so the clone ends up with the same stream set as
                    // the original, each a new stream of the clone.
                    foreach (DeviceStream ds in originalDevice.Streams.Values)
                    {
                        newClonedDevice.Streams[ds.Name] = new DeviceStream(ds.Name, newClonedDevice, ds.Type, ds.Unit, ds.SpecialAttributes); 
                    }

                    newClonedDevices.Add(newClonedDevice);                    
                }
            }

            return ret;
        } // ControlsCompleted

        public override bool Save()
        {
            // Save does no checking of its own and relies on the list ControlsCompleted built.
            CloneAssetProps.ClonedDevices = newClonedDevices;
            return true;
        } // Save
        #endregion

        #region Controller methods 

        private void namingConventionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Depends on the designer's item strings containing "index" or "custom"; an item with
            // neither leaves namingConventionSelected unchanged.
            if (namingConventionComboBox.SelectedItem.ToString().ToLower().IndexOf(index) > -1)
            {
                namingConventionSelected = index;

                if(numberOfClonesNumericUpDown.Value > -1)
                {
                    // Only toggles Enabled on boxes already in the panel. Their text, color and
                    // handlers stay as built, and only rows added later get the new mode's text.
                    foreach (Control textbox in clonesTableLayoutPanel.Controls)
                    {
                        if (textbox.GetType() == typeof(TextBox))
                        {
                            ((TextBox)textbox).Enabled = false;
                        }
                    }
                }
                
            }
            else if (namingConventionComboBox.SelectedItem.ToString().ToLower().IndexOf(custom) > -1)
            {
                namingConventionSelected = custom;

                if(numberOfClonesNumericUpDown.Value > -1)
                {
                    foreach (Control textbox in clonesTableLayoutPanel.Controls)
                    {
                        if (textbox.GetType() == typeof(TextBox))
                        {
                            ((TextBox)textbox).Enabled = true;
                        }
                    }
                }               
            }

            numberOfClonesNumericUpDown.Enabled = true;

            // Called with null arguments just to rerun UpdateClonesPanel for the current count.
            numberOfClonesNumericUpDown_ValueChanged(null, null);

        } // namingConventionComboBox_SelectedIndexChanged

        private void numberOfClonesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateClonesPanel((int)numberOfClonesNumericUpDown.Value);
        } // numberOfClonesNumericUpDown_ValueChanged

        private void UpdateClonesPanel(int numClones)
        {
            TextBox cloneNameTextBox;
            // Scroll target that becomes the real row-0 box only when row 0 is created in this
            // call, i.e. when growing from zero rows.
            TextBox firstCloneNameTextBox = new TextBox();
            

            UtilityMethods.BeginInvokeIfRequired(this, () =>
            {
                clonesTableLayoutPanel.SuspendLayout();

                if(previousNumClones > numClones)
                {
                    // Rows are removed from the bottom up: going from 5 to 2 removes row indexes
                    // 4, 3 and 2.
                    for (int i = previousNumClones; i > numClones; i--)
                    {
                        UtilityMethods.RemoveTableLayoutRow(clonesTableLayoutPanel, i - 1);
                    }
                }
                else if(previousNumClones <= numClones)
                {
                    // New rows go after the existing ones: going from 2 to 4 adds rows 2 and 3,
                    // named clone3TextBox and clone4TextBox. An equal count also enters this
                    // branch but adds nothing.
                    rowIndex = previousNumClones;

                    for (int i = rowIndex; i < numClones; i++)
                    {
                        cloneNameTextBox = new TextBox();
                        cloneNameTextBox.Dock = DockStyle.Fill;
                        cloneNameTextBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
                        cloneNameTextBox.Name = "clone" + (i + 1) + "TextBox";
                        if (namingConventionSelected == index)
                        {
                            int? nextIndex = 1;
                            // The first candidate number is i + 1, so row i normally gets "(i+1)".
                            string uniqueCloneName = originalDevice.Name + " (" + (i + nextIndex) + ")";


                            // The number is bumped until the name is free in the category. For
                            // example, with original "Pump" at i = 0, if "Pump (1)" exists the box
                            // gets "Pump (2)". Names are checked against the category and
                            // against other boxes in the panel.
                            while (rIoTConfig.GRef.AllDeviceCategoryDictionaries[originalDevice.Category].ContainsKey(uniqueCloneName)
                                || clonesTableLayoutPanel.Controls.OfType<TextBox>().Any(tb => tb.Text == uniqueCloneName))
                            {
                                // Checking the panel keeps generated names unique among rows. With
                                // "Pump (1)" taken, row 0 gets "Pump (2)". Row 1 then starts at
                                // "Pump (2)", finds it in the panel and moves on to "Pump (3)".
                                nextIndex++;
                                uniqueCloneName = originalDevice.Name + " (" + (i + nextIndex) + ")";
                            }

                            cloneNameTextBox.Text = uniqueCloneName;
                            cloneNameTextBox.Enabled = false;
                        }
                        else
                        {
                            cloneNameTextBox.Text = c_cloneNamePlaceholder;
                            cloneNameTextBox.ForeColor = Color.Gray;

                            // Only custom-mode boxes get the placeholder handlers.
                            cloneNameTextBox.Enter += new EventHandler(cloneTextBox_Enter);
                            cloneNameTextBox.Leave += new EventHandler(cloneTextBox_Leave);
                        }

                        if (i == 0)
                            firstCloneNameTextBox = cloneNameTextBox;

                        clonesTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        clonesTableLayoutPanel.Controls.Add(cloneNameTextBox, 1, rowIndex);
                        rowIndex++;
                    }

                    // Set to the exact clone count after adding.
                    clonesTableLayoutPanel.RowCount = numClones;
                }

                clonesTableLayoutPanel.ScrollControlIntoView(firstCloneNameTextBox);
                // Recorded inside the delegate, so the next call compares against the rows this
                // call actually built.
                previousNumClones = numClones;
                clonesTableLayoutPanel.ResumeLayout(performLayout: true);

            });
         
        } // UpdateClonesPanel
        #endregion 

        #region Utility methods 
        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender; 
            ((HandledMouseEventArgs)e).Handled = true;
            // Marking the event handled stops the control's own wheel step. The value then moves
            // one Increment and is clamped: at Value 1 with Minimum 1, wheel down gives 0, which
            // is clamped back to 1.
            decimal next = numericUpDown.Value + (e.Delta > 0 ? numericUpDown.Increment : -numericUpDown.Increment);
            numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(next, numericUpDown.Maximum));
        } // ScrollHandlerFunction

        private void numberOfClonesNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects all the text on entry, so typing replaces the count.
            numberOfClonesNumericUpDown.Select(0, numberOfClonesNumericUpDown.Text.Length);
        }

        private void numberOfClonesNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int numClones;

            // A count with a fractional part fails to parse and leaves the panel as it is.
            if (!int.TryParse(numberOfClonesNumericUpDown.Value.ToString(), out numClones))
            {
                return;
            }

            // Refreshes the panel on every key release as well as through ValueChanged.
            numberOfClonesNumericUpDown_ValueChanged(null, null);
        }

        private void cloneTextBox_Enter(object sender, EventArgs e)
        {
            TextBox cloneNameTextBox = sender as TextBox;

            // Only the placeholder is cleared, so a name already typed is kept when the box is
            // entered again.
            if (cloneNameTextBox.Text == c_cloneNamePlaceholder)
            {
                cloneNameTextBox.Text = String.Empty;
                cloneNameTextBox.ForeColor = Color.Black;
            }
        }

        private void cloneTextBox_Leave(object sender, EventArgs e)
    {
            TextBox cloneNameTextBox = sender as TextBox;

            // Only a fully empty box gets the placeholder back. Whitespace stays as the name.
            if (cloneNameTextBox.Text == String.Empty)
            {
                cloneNameTextBox.Text = c_cloneNamePlaceholder;
                cloneNameTextBox.ForeColor = Color.Gray;
            }
        }
    }

    #endregion 
}
