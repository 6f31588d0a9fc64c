/*
 * First page of the add-or-edit script wizard: it collects a script name and an execution interval
 * in milliseconds. LoadPage fills the two text boxes once, from the script being edited or with
 * gray placeholder text, and the Enter and Leave handlers swap that placeholder out and back.
 * ControlsCompleted rejects empty or placeholder values and parses the interval into a field. Save
 * copies the name and that parsed interval into the static ScriptProps, where the second page
 * reads them, so ControlsCompleted must pass before Save runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using rIoTUi.Wizard;
using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditScript
{
    public partial class AddOrEditScriptPage1 : WizardPage
    {
        private rIoTScript scriptToEdit;
        /// <summary>
        /// Lets LoadPage fill the fields only on its first call, so coming back to this page keeps
        /// whatever the user typed.
        /// </summary>
        private bool firstLoad = true;
        private const string c_scriptNamePlaceholder = "e.g. script1";
        private const string c_executionIntervalPlaceholder = "Enter a valid positive integer..";
        /// <summary>
        /// Holds the interval parsed in ControlsCompleted; Save reads this field instead of parsing
        /// the text again.
        /// </summary>
        private uint executionIntervalEntered = 1000;

        /// <summary>
        /// A null script means a new script is being added; otherwise its current values are shown
        /// for editing.
        /// </summary>
        public AddOrEditScriptPage1(rIoTScript _scriptToEdit = null)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            scriptToEdit = _scriptToEdit;

            this.ToolTip = "Set the name for the script, and the execution interval.";
        }

        /// <summary>
        /// Load the page controls
        /// </summary>
        public override void LoadPage()
        {
            if (firstLoad)
            {
                if (scriptToEdit != null)
                {
                    this.scriptNameTextBox.Text = scriptToEdit.Name;
                    // The interval is shown as a plain decimal string, so a stored positive value
                    // passes the parse in ControlsCompleted unchanged.
                    this.executionIntervalTextBox.Text = scriptToEdit.ExecutionInterval.ToString();
                }
                else
                {
                    // The box holds the placeholder string itself, which is why validation
                    // compares against the constant rather than only testing for empty text.
                    this.scriptNameTextBox.Text = c_scriptNamePlaceholder;
                    this.scriptNameTextBox.ForeColor = Color.Gray;

                    this.executionIntervalTextBox.Text = AddOrEditScriptPage1.c_executionIntervalPlaceholder;
                    this.executionIntervalTextBox.ForeColor = Color.Gray;
                }

                firstLoad = false;
            }
        }

        /// <summary>
        /// Validate entered fields
        /// </summary>
        /// <returns></returns>
        public override bool ControlsCompleted()
        {
            // Cleared first so a message from an earlier failed check does not stay after the
            // fields pass.
            ValidationMessage = string.Empty;

            if (scriptNameTextBox.Text == string.Empty || scriptNameTextBox.Text == c_scriptNamePlaceholder)
            {
                ValidationMessage = "Please enter a name for the script.";
                return false;
            }

            // The checks short-circuit left to right. uint.TryParse rejects "-5", "abc" and
            // anything above uint.MaxValue, and leaves the field at 0 when it fails. The last test
            // keeps values within int, so "3000000000" parses as a uint but is rejected because it
            // is above 2147483647.
            if (executionIntervalTextBox.Text == string.Empty || 
                executionIntervalTextBox.Text == AddOrEditScriptPage1.c_executionIntervalPlaceholder ||
                !uint.TryParse(executionIntervalTextBox.Text, out executionIntervalEntered) ||
                executionIntervalEntered == 0 || executionIntervalEntered > int.MaxValue)
            {
                ValidationMessage = "Please enter a valid positive integer for the execution interval of the script.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Save content
        /// </summary>
        public override bool Save()
        {
            string name = this.scriptNameTextBox.Text;
            // Takes the value stored by the last successful ControlsCompleted, not the current
            // text.
            uint executionInterval = executionIntervalEntered;

            ScriptProps.Name = name;
            // The range check in ControlsCompleted keeps the value at or below int.MaxValue, so
            // this cast does not change it.
            ScriptProps.ExecutionInterval = (int) executionInterval;

            return true;
        }

        // Placeholder text methods
        private void scriptNameTextBox_Enter(object sender, EventArgs e)
        {
            // Clears only the exact placeholder, so text the user typed is left alone when focus
            // returns.
            if (this.scriptNameTextBox.Text == c_scriptNamePlaceholder)
            {
                this.scriptNameTextBox.Text = string.Empty;
                this.scriptNameTextBox.ForeColor = Color.Black;
            }
        }

        // Placeholder text methods
        private void scriptNameTextBox_Leave(object sender, EventArgs e)
        {
            // A box left empty gets the gray placeholder back, so after losing focus it never
            // stays blank.
            if (this.scriptNameTextBox.Text == string.Empty)
            {
                this.scriptNameTextBox.Text = c_scriptNamePlaceholder;
                this.scriptNameTextBox.ForeColor = Color.Gray;
            }
        }

        // Placeholder text methods
        private void executionIntervalTextBox_Enter(object sender, EventArgs e)
        {
            // Same placeholder swap as the name box, using the interval placeholder.
            if (this.executionIntervalTextBox.Text == c_executionIntervalPlaceholder)
            {
                this.executionIntervalTextBox.Text = string.Empty;
                this.executionIntervalTextBox.ForeColor = Color.Black;
            }
        }

        // Placeholder text methods
        private void executionIntervalTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the interval placeholder when the box is left empty.
            if (this.executionIntervalTextBox.Text == string.Empty)
            {
                this.executionIntervalTextBox.Text = c_executionIntervalPlaceholder;
                this.executionIntervalTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
