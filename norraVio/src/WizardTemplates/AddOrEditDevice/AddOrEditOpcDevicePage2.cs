/*
 * Builds one row per OPC stream in createStreamTableLayoutPanel, each row holding a delete check
 * box and a name text box, with the row count set by the numeric up-down. UpdateStreamDefPanel
 * adds or removes rows at the bottom, tracks the built count in previousNumDefs and keeps
 * deleteRowCheckBoxes in row order. ControlsCompleted gathers the distinct, non-placeholder names
 * into opcStreamNames, and Save then reconciles them with DeviceProps.Device.Streams, so Save
 * depends on ControlsCompleted having run first. When a device is being edited, the delete button
 * removes the checked rows' streams from that device at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using norraVio.Utility;
using rIoTShared;
using rIoTUi;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    public partial class AddOrEditOpcDevicePage2 : rIoTUi.Wizard.WizardPage
    {
        Device deviceToEdit;
        /// <summary>
        /// LoadPage sets up the panel only once. Coming back to this page therefore keeps the typed
        /// rows and does not attach the mouse wheel handler a second time.
        /// </summary>
        bool firstLoad = true;
        /// <summary>
        /// Set when the user of a new device declines to add streams now; Save then returns true
        /// without touching the streams.
        /// </summary>
        bool forceSave;

        /// <summary>
        /// Filled by ControlsCompleted and read by Save.
        /// </summary>
        List<string> opcStreamNames;

        #region Placeholders
        const string c_streamNamePlaceholder = "Enter stream name..";
        #endregion

        /// <summary>
        /// previousNumDefs is the number of rows currently built. rowIndex is the row position that
        /// the next added row goes into.
        /// </summary>
        int previousNumDefs;
        int rowIndex;
        /// <summary>
        /// One check box per row: index i matches row i and, when editing, the i-th stream of
        /// deviceToEdit.
        /// </summary>
        List<CheckBox> deleteRowCheckBoxes = new List<CheckBox>();
        
        public AddOrEditOpcDevicePage2(Device _deviceToEdit = null)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            deviceToEdit = _deviceToEdit;

            ToolTip = "Add as many streams for the created OPC device as you wish.";
        }

        public override void LoadPage()
        {
            //Ask whether they'd like to define stream definitions now or at another time
            if (deviceToEdit == null && MessageBox.Show(this, "Would you like to add streams to this device now?", "Add Streams?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                forceSave = true;
                // Declining ends the wizard right away, without setting up the panel.
                ExplorerForm.Wizard.NotifyWizardCompleted();
                return;
            }

            // Set up form variables
            if (firstLoad)
            {
                createStreamTableLayoutPanel.RowStyles.Clear();
                // The designer sets Minimum to 1, so the count runs from 1 up to the configured
                // maximum.
                numberOfOpcStreamsNumericUpDown.Maximum = rIoTShared.rIoTConfig.GRef.MiscProperties.MaxNumberOpcStreams; // set max number of streams
                numberOfOpcStreamsNumericUpDown.MouseWheel += new MouseEventHandler(ScrollHandlerFunction);

                // An edited device with no streams still gets one row, because the up-down cannot
                // go below 1.
                if (deviceToEdit != null) numberOfOpcStreamsNumericUpDown.Value = deviceToEdit.Streams.Count == 0 ? 1 : deviceToEdit.Streams.Count;
                // The delete controls are shown only when editing, because the delete button acts
                // on deviceToEdit's streams.
                deleteAllCheckBox.Visible = deviceToEdit != null;
                deleteSelectedButton.Visible = deviceToEdit != null;

                // A repeated call for a count that is already built adds no rows, because the add
                // loop starts at previousNumDefs.
                UpdateStreamDefPanel((int)numberOfOpcStreamsNumericUpDown.Value);
                
                firstLoad = false;
            }
        }

        public override bool ControlsCompleted()
        {
            Device device = DeviceProps.Device;
            
            // Check for missing/invalid configs
            opcStreamNames = new List<string>();   
            // Only the text boxes are read; the check boxes in the same panel are skipped. Names
            // compare case-sensitively, so "Flow" and "flow" both pass as distinct names.
            foreach (Control control in createStreamTableLayoutPanel.Controls)
            {
                if (control.GetType() == typeof(TextBox))
                {
                    string streamName = ((TextBox)control).Text;

                    if (streamName != c_streamNamePlaceholder)
                    {                      
                        if (opcStreamNames.Contains(streamName))
                        {
                            MessageBox.Show(this, "Stream names must be unique, \"" + streamName + "\" was defined twice.", "Error");
                            return false;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(streamName))
                                opcStreamNames.Add(streamName);
                        }
                    }
                }
            }
            
            // Placeholder and empty rows are not counted. With 3 rows and one left blank, the 2
            // names differ from 3, so the user is asked whether to go on anyway.
            if ((decimal)opcStreamNames.Count != numberOfOpcStreamsNumericUpDown.Value)
            {
                if (MessageBox.Show(this, "One or more stream definition is not completed, continue anyways?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return false;
            }

            return true;
        }

        public override bool Save()
        {
            if (forceSave) return true;

            // Streams whose rows are gone or renamed leave the device, unless a mapping uses one.
            // The comm status stream stays whatever the rows say.
            List<string> removedStreamNames = DeviceProps.Device.Streams.Keys.Except(opcStreamNames.Append("__commStatus")).ToList();
            // Every removed stream is checked before any is taken out, so a refused edit leaves
            // the device's streams unchanged. For example, streams A, B and __commStatus with rows
            // A and C make B the removed stream. If B is in use, nothing changes; otherwise B is
            // removed and C is added.
            foreach (string streamName in removedStreamNames)
            {
                if (DependencyChecker.StreamDependencyExists(DeviceProps.Device.Streams[streamName], out string newName))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", newName), true);
                    eef.ShowDialog(this);

                    // A dependency both refuses the save and ends the wizard.
                    ExplorerForm.Wizard.NotifyWizardCompleted();
                    return false;
                }
            }
            foreach (string streamName in removedStreamNames)
                DeviceProps.Device.Streams.TryRemove(streamName, out DeviceStream removedValue);

            // GetOrAdd keeps an existing entry, with its settings and the mappings that refer to
            // it, so saving again neither duplicates nor replaces this stream or the named ones.
            // Set first, so a row that names it does not make it a Numeric stream.
            DeviceProps.Device.Streams.GetOrAdd("__commStatus", new DeviceStream("__commStatus", DeviceProps.Device, StreamType.System, "", null));
            foreach (string streamName in opcStreamNames)
                DeviceProps.Device.Streams.GetOrAdd(streamName, new DeviceStream(streamName, DeviceProps.Device, StreamType.Numeric, "", null));
            
            return true;
        }

        #region EventHandlers
        private void numberOfOpcStreamsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateStreamDefPanel((int)numberOfOpcStreamsNumericUpDown.Value);
        }

        /// <summary>
        /// Shrinking below the edited device's stream count needs a Yes; any other answer returns
        /// before the rows are touched. Rows are removed from the bottom up and added after the
        /// last built row, so existing rows keep their text. For example, going from 4 to 2 removes
        /// rows 3 and then 2 (counting from 0) with their check boxes, and going from 2 to 5 adds
        /// rows 2, 3 and 4.
        /// </summary>
        private void UpdateStreamDefPanel(int numDefs)
        {
            // Is user decreasing the number of stream definitions?
            if (deviceToEdit != null && numDefs < deviceToEdit.Streams.Count)
            {
                // Ask, and block if they say no
                if (MessageBox.Show(this, "Are you sure you wish to decrease the number of stream definitions? If so, click Yes and rows will be removed, the removed rows will not be saved into the device definition until you click Finish though.", "Decrease Stream Definitions?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            }

            // This stays a new box outside the panel unless row 0 is built in this call.
            TextBox firstStreamNameTextBox = new TextBox();

            rIoTUi.UtilityMethods.BeginInvokeIfRequired(this, (MethodInvoker)delegate
            {
                createStreamTableLayoutPanel.SuspendLayout();

                // Clear all checked items
                deleteAllCheckBox.Checked = false;

                // Is the user decreasing the number of defs?
                if (previousNumDefs > numDefs)
                {
                    for (int i = previousNumDefs; i > numDefs; i--)
                    {
                        rIoTUi.UtilityMethods.RemoveTableLayoutRow(createStreamTableLayoutPanel, i-1);
                        // The check box is removed together with its row, so index i in
                        // deleteRowCheckBoxes still matches row i.
                        deleteRowCheckBoxes.RemoveAt(i - 1);
                    }
                }
                else
                {
                    rowIndex = previousNumDefs;
                    for (int i = rowIndex; i < numDefs; i++)
                    {
                        CheckBox deleteCheckBox = new CheckBox()
                        {
                            Name = "delete" + (i + 1) + "CheckBox",
                            Visible = deviceToEdit != null,
                            Enabled = deviceToEdit != null,
                        };
                        deleteCheckBox.CheckedChanged += deleteCheckBox_CheckedChanged;
                        deleteRowCheckBoxes.Add(deleteCheckBox);

                        TextBox streamNameTextBox = new TextBox()
                        {
                            Name = "streamName" + (i + 1) + "TextBox",
                            Margin = new Padding(3, 3, 3, 3), // uniform margin
                            Dock = DockStyle.Fill
                        };

                        // Rows within the edited device's stream count show the stream names in
                        // the dictionary's enumeration order. Rows beyond that count start with
                        // the gray placeholder.
                        if (deviceToEdit != null && deviceToEdit.Streams.Count > i)
                        {
                            streamNameTextBox.Text = deviceToEdit.Streams.ElementAt(i).Value.Name;
                        }
                        else
                        {
                            streamNameTextBox.Text = c_streamNamePlaceholder;
                            streamNameTextBox.ForeColor = Color.Gray;
                        }

                        streamNameTextBox.Enter += streamNameTextBox_Enter;
                        streamNameTextBox.Leave += streamNameTextBox_Leave;
                        if (i == 0) // track first def textbox for scrolling into view
                            firstStreamNameTextBox = streamNameTextBox;

                        createStreamTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        createStreamTableLayoutPanel.Controls.Add(deleteCheckBox, 0, rowIndex);
                        createStreamTableLayoutPanel.Controls.Add(streamNameTextBox, 1, rowIndex);
                        rowIndex++;
                    }
                    createStreamTableLayoutPanel.RowCount = numDefs;
                }
                createStreamTableLayoutPanel.ScrollControlIntoView(firstStreamNameTextBox);
                // This is recorded inside the delegate, so later calls compare against the rows
                // that were actually built.
                previousNumDefs = numDefs;
                createStreamTableLayoutPanel.ResumeLayout();
            });
        }

        private void deleteAllCheckBox_Changed(object sender, EventArgs e)
        {
            // Each row check box that changes raises deleteCheckBox_CheckedChanged, which updates
            // the delete button. UpdateStreamDefPanel clears this box, and doing so unchecks every
            // row.
            bool check = deleteAllCheckBox.Checked;
            foreach (Control c in createStreamTableLayoutPanel.Controls)
            {
                if (c.GetType() == typeof(CheckBox))
                    (c as CheckBox).Checked = check;
            }
        }

        private void deleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The button ends up enabled if any row is checked and disabled otherwise. With no
            // rows, it keeps its current state.
            foreach (CheckBox cb in deleteRowCheckBoxes)
            {
                if (cb.Checked)
                {
                    deleteSelectedButton.Enabled = true;
                    return;
                }
                deleteSelectedButton.Enabled = false;
            }
        }

        private void deleteSelectedButton_Click(object sender, EventArgs e)
        {
            if (deviceToEdit == null) return;

            // At least one row must stay, which matches the up-down's minimum of 1.
            if (deleteRowCheckBoxes.Count <= 1)
            {
                MessageBox.Show(this, "Cannot delete the only stream definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // As in Save, a stream that a mapping or snapshot group uses is refused and nothing is
            // removed.
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                // Rows past the device's stream count are new, unsaved rows, so they need no
                // dependency check.
                if (deleteRowCheckBoxes[i].Checked && deviceToEdit.Streams.Count > i && DependencyChecker.StreamDependencyExists(deviceToEdit.Streams.ElementAt(i).Value, out string dependencyMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", dependencyMessage), true);
                    eef.ShowDialog(this);
                    return;
                }
            }

            int removeCount = 0;
            for (int i = 0; i < deleteRowCheckBoxes.Count; i++)
            {
                // Each removal shifts the later streams down one place, so row i maps to position
                // i - removeCount. With three streams and rows 0 and 2 checked, row 0 removes
                // position 0, and then row 2 removes position 1 of the two that are left.
                if (deleteRowCheckBoxes[i].Checked && deviceToEdit.Streams.Count > i - removeCount)
                {
                    deviceToEdit.Streams.TryRemove(deviceToEdit.Streams.Keys.ElementAt(i - removeCount), out DeviceStream removedValue);
                    removeCount++;
                }
            }
            // The rows are built again from the remaining streams, as the kept rows would otherwise
            // show the texts of the rows that were in their places.
            for (; previousNumDefs > 0; previousNumDefs--)
                rIoTUi.UtilityMethods.RemoveTableLayoutRow(createStreamTableLayoutPanel, previousNumDefs - 1);
            deleteRowCheckBoxes.Clear();
            // The count resets to the number of streams left, never below 1. Because
            // previousNumDefs is now 0, the panel is rebuilt from row 0.
            numberOfOpcStreamsNumericUpDown.Value = deviceToEdit.Streams.Count == 0 ? 1 : deviceToEdit.Streams.Count;
            UpdateStreamDefPanel((int)numberOfOpcStreamsNumericUpDown.Value);
        }

        // Allows mouse scrolling to change number up/down values
        private void ScrollHandlerFunction(object sender, MouseEventArgs e)
        {
            // Marking the event handled stops the control's own wheel step, so one notch moves the
            // value by exactly one Increment. For example, with Increment 1 and Maximum 5, a
            // forward notch takes 3 to 4, while at 5 the result is clamped to 5.
            NumericUpDown control = (NumericUpDown)sender;
            ((HandledMouseEventArgs)e).Handled = true;
            decimal value = control.Value + (e.Delta > 0 ? control.Increment : -control.Increment);
            control.Value = Math.Max(control.Minimum, Math.Min(value, control.Maximum));
        }

        private void numberOfOpcStreamsNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            // This rebuilds the rows when a key press changes the value, alongside the
            // ValueChanged path.
            if (!int.TryParse(numberOfOpcStreamsNumericUpDown.Value.ToString(), out int valInt))
                return;

            UpdateStreamDefPanel(valInt);
        }

        private void numberOfOpcStreamsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selecting the whole text on entry lets typing replace the count instead of adding
            // digits to it.
            numberOfOpcStreamsNumericUpDown.Select(0, numberOfOpcStreamsNumericUpDown.Text.Length);
        }

        private void streamNameTextBox_Enter(object sender, EventArgs e)
        {
            // Every row's text box shares these handlers, so the box is taken from sender.
            TextBox textBox = sender as TextBox;
            if (textBox.Text == c_streamNamePlaceholder)
            {
                textBox.Text = string.Empty;
                textBox.ForeColor = Color.Black;
            }
        }

        private void streamNameTextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.Text == string.Empty)
            {
                textBox.Text = c_streamNamePlaceholder;
                textBox.ForeColor = Color.Gray;
            }
        }
        #endregion
    }
}
