/*
 * Shows one input panel per event criteria type and turns the entered text into the matching
 * criteria object. LoadPage reads the type stored in the shared EventCriteriaProps, makes that
 * type's panel visible and fills its boxes with either the edited object's values or grey
 * placeholder text. ControlsCompleted checks the same boxes, and Save parses them and assigns a
 * new criteria object to EventCriteriaProps.EventCriteria, so Save assumes ControlsCompleted has
 * already returned true. The Enter and Leave handlers swap the placeholder in and out as focus
 * moves, and validation depends on that placeholder text failing to parse.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using rIoTShared.EventCriteria;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditEventCriteria
{
    public partial class AddOrEditEventCriteriaPage2 : WizardPage
    {
        /// <summary>
        /// May be null when the page adds new criteria; LoadPage only copies values from it when
        /// its type matches the type currently chosen.
        /// </summary>
        private EventCriteriaBase eventCriteriaToEdit;
        /// <summary>
        /// Each placeholder is also a sentinel: handlers and validation compare box text against
        /// these exact strings, so any change must keep each string non-numeric and distinct from a
        /// real value.
        /// </summary>
        private const string c_deadbandValuePlaceholder = "Enter a numeric value..";
        /// <summary>
        /// Unlike the numeric placeholders, this one would pass as valid input, so
        /// ControlsCompleted checks for it explicitly.
        /// </summary>
        private const string c_equalToTriggerValuePlaceholder = "Enter an alphanumeric value..";
        private const string c_lessThanThresholdValuePlaceholder = "Enter a numeric value that if lesser triggers event..";
        private const string c_lessThanDeadbandValuePlaceholder = "Enter a numeric value to reset the threshold..";
        private const string c_greaterThanThresholdValuePlaceholder = "Enter a numeric value that if greater triggers event..";
        private const string c_greaterThanDeadbandValuePlaceholder = "Enter a numeric value to reset the threshold..";
        private const string c_periodicMsValuePlaceholder = "Enter a ms value for send period..";

        /// <summary>
        /// The default null puts the page in add mode; the tooltip set here is the page's help
        /// text.
        /// </summary>
        public AddOrEditEventCriteriaPage2(EventCriteriaBase _eventCriteriaToEdit = null)
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
            eventCriteriaToEdit = _eventCriteriaToEdit;
            ToolTip = "Set the chosen event criteria type's respective properties.";
        }

        public override void LoadPage()
        {
            // Edit values are used only when an object was passed in and its type equals the
            // chosen type. For example, editing a Deadband criteria after switching the type to
            // Periodic gives false, so the Periodic box shows its placeholder rather than casting
            // the Deadband object.
            bool isEditWizard = eventCriteriaToEdit != null ? eventCriteriaToEdit.Type == EventCriteriaProps.Type : false;

            switch (EventCriteriaProps.Type)
            {
                // This type has no settings on this page, so the wizard is told it is complete
                // without showing any panel.
                case EventCriteriaType.ChangeInValue:
                    ExplorerForm.Wizard.NotifyWizardCompleted();
                    break;
                case EventCriteriaType.Deadband:
                    // All five panels are docked to fill the same area, and only the chosen type's
                    // panel is made visible here.
                    deadbandEventCriteriaTableLayoutPanel.Visible = true;
                    // The cast is valid because isEditWizard confirmed the edited object's type
                    // matches this case.
                    if (isEditWizard)
                        deadbandValueTextBox.Text = ((DeadbandEventCriteria)eventCriteriaToEdit).DeadbandValue.ToString();
                    else
                    {
                        // Grey text marks the placeholder; the Enter handler clears it and
                        // switches to black when the user focuses the box.
                        deadbandValueTextBox.Text = c_deadbandValuePlaceholder;
                        deadbandValueTextBox.ForeColor = Color.Gray;
                    }
                    break;
                case EventCriteriaType.EqualToValue:
                    equalToValueTableLayoutPanel.Visible = true;
                    if (isEditWizard)
                        equalToTriggerValueTextBox.Text = ((EqualToValueEventCriteria)eventCriteriaToEdit).TriggerValue.ToString();
                    else
                    {
                        equalToTriggerValueTextBox.Text = c_equalToTriggerValuePlaceholder;
                        equalToTriggerValueTextBox.ForeColor = Color.Gray;
                    }
                    break;
                case EventCriteriaType.GreaterThan:
                    greaterThanTableLayoutPanel.Visible = true;
                    if (isEditWizard)
                    {
                        // Both values come from the same cast object; in edit mode the text keeps
                        // the box's default colour, not grey.
                        greaterThanThresholdValueTextBox.Text = ((GreaterThanEventCriteria)eventCriteriaToEdit).ThresholdValue.ToString();
                        greaterThanDeadbandValueTextBox.Text = ((GreaterThanEventCriteria)eventCriteriaToEdit).DeadbandValue.ToString();
                    }
                    else
                    {
                        greaterThanThresholdValueTextBox.Text = c_greaterThanThresholdValuePlaceholder;
                        greaterThanThresholdValueTextBox.ForeColor = Color.Gray;
                        greaterThanDeadbandValueTextBox.Text = c_greaterThanDeadbandValuePlaceholder;
                        greaterThanDeadbandValueTextBox.ForeColor = Color.Gray;
                    }
                    break;
                case EventCriteriaType.LessThan:
                    lessThanTableLayoutPanel.Visible = true;
                    if (isEditWizard)
                    {
                        lessThanThresholdValueTextBox.Text = ((LessThanEventCriteria)eventCriteriaToEdit).ThresholdValue.ToString();
                        lessThanDeadbandValueTextBox.Text = ((LessThanEventCriteria)eventCriteriaToEdit).DeadbandValue.ToString();
                    }
                    else
                    {
                        lessThanThresholdValueTextBox.Text = c_lessThanThresholdValuePlaceholder;
                        lessThanThresholdValueTextBox.ForeColor = Color.Gray;
                        lessThanDeadbandValueTextBox.Text = c_lessThanDeadbandValuePlaceholder;
                        lessThanDeadbandValueTextBox.ForeColor = Color.Gray;
                    }
                    break;
                case EventCriteriaType.Periodic:
                    // The period is shown as the integer PeriodMs from the edited object, matching
                    // the int parsing used in validation and Save.
                    periodicTableLayoutPanel.Visible = true;
                    if (isEditWizard)
                        periodicMsValueTextBox.Text = ((PeriodicEventCriteria)eventCriteriaToEdit).PeriodMs.ToString();
                    else
                    {
                        periodicMsValueTextBox.Text = c_periodicMsValuePlaceholder;
                        periodicMsValueTextBox.ForeColor = Color.Gray;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns false with a message for the first invalid field it finds; a type with no case,
        /// such as ChangeInValue, passes with an empty message.
        /// </summary>
        public override bool ControlsCompleted()
        {
            bool retVal = true;
            // Cleared on each call so a message from an earlier failed check does not stay after
            // the input is corrected.
            ValidationMessage = string.Empty;

            double threshold = 0.0;
            double deadband = 0.0;

            switch (EventCriteriaProps.Type)
            {
                case EventCriteriaType.Deadband:
                    // Placeholder text fails double.TryParse, so an untouched box is rejected.
                    // Parsing uses the current culture, the same as double.Parse in Save. The
                    // threshold variable is only reused as a scratch output here.
                    if (!double.TryParse(deadbandValueTextBox.Text, out threshold))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric value for deadband value.";
                    }
                    break;
                case EventCriteriaType.EqualToValue:
                    // Any non-empty text is a valid trigger value, so the placeholder has to be
                    // excluded by comparing the text directly.
                    if (string.IsNullOrEmpty(equalToTriggerValueTextBox.Text) || equalToTriggerValueTextBox.Text == c_equalToTriggerValuePlaceholder)
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid alphanumeric value for the equal to trigger value.";
                    }
                    break;
                case EventCriteriaType.LessThan:
                    // Fields are checked in order, and only the first failure is reported:
                    // threshold "abc" with deadband "x" gives the threshold message only.
                    if (!double.TryParse(lessThanThresholdValueTextBox.Text, out threshold))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric value for threshold value.";
                    }
                    else if (!double.TryParse(lessThanDeadbandValueTextBox.Text, out deadband))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric value for deadband value.";
                    }
                    break;
                case EventCriteriaType.GreaterThan:
                    if (!double.TryParse(greaterThanThresholdValueTextBox.Text, out threshold))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric value for threshold value.";
                    }
                    else if (!double.TryParse(greaterThanDeadbandValueTextBox.Text, out deadband))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric value for deadband value.";
                    }
                    break;
                case EventCriteriaType.Periodic:
                    int periodMs = 0;
                    // int.TryParse rejects decimals and values outside the int range, so "1.5" or
                    // "3000000000" fails here even though both are numeric.
                    if (!int.TryParse(periodicMsValueTextBox.Text, out periodMs))
                    {
                        retVal = false;
                        ValidationMessage = "Please enter a valid numeric integer value for periodic ms value.";
                    }
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Relies on ControlsCompleted having passed, because double.Parse and int.Parse throw on
        /// placeholder or other invalid text. A ChangeInValue type matches no case, so
        /// EventCriteriaProps.EventCriteria is left as it was, and the method still returns true.
        /// </summary>
        public override bool Save()
        {
            switch (EventCriteriaProps.Type)
            {
                case EventCriteriaType.Deadband:
                    // A new object replaces any earlier one, and Name and Behavior are taken from
                    // the shared props rather than from the edited object.
                    EventCriteriaProps.EventCriteria = new DeadbandEventCriteria(
                       EventCriteriaProps.Name,
                       EventCriteriaProps.Behavior,
                       double.Parse(deadbandValueTextBox.Text));
                    break;
                case EventCriteriaType.EqualToValue:
                    EventCriteriaProps.EventCriteria = new EqualToValueEventCriteria(
                      EventCriteriaProps.Name,
                      EventCriteriaProps.Behavior,
                      equalToTriggerValueTextBox.Text);
                    break;
                case EventCriteriaType.LessThan:
                    EventCriteriaProps.EventCriteria = new LessThanEventCriteria(
                      EventCriteriaProps.Name,
                      EventCriteriaProps.Behavior,
                      double.Parse(lessThanThresholdValueTextBox.Text),
                      double.Parse(lessThanDeadbandValueTextBox.Text));
                    break;
                case EventCriteriaType.GreaterThan:
                    EventCriteriaProps.EventCriteria = new GreaterThanEventCriteria(
                       EventCriteriaProps.Name,
                       EventCriteriaProps.Behavior,
                       double.Parse(greaterThanThresholdValueTextBox.Text),
                       double.Parse(greaterThanDeadbandValueTextBox.Text));
                    break;
                case EventCriteriaType.Periodic:
                    EventCriteriaProps.EventCriteria = new PeriodicEventCriteria(
                       EventCriteriaProps.Name,
                       EventCriteriaProps.Behavior,
                       int.Parse(periodicMsValueTextBox.Text));
                    break;
            }
            return true;
        }

        /// <summary>
        /// Clears the box only while it holds the exact placeholder, so a real value already typed
        /// or loaded in edit mode is never wiped on focus.
        /// </summary>
        private void deadbandValueTextBox_Enter(object sender, EventArgs e)
        {
            if (deadbandValueTextBox.Text == c_deadbandValuePlaceholder)
            {
                deadbandValueTextBox.Text = string.Empty;
                deadbandValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restores the placeholder only when the box is exactly empty; whitespace-only text stays
        /// and is then rejected by validation.
        /// </summary>
        private void deadbandValueTextBox_Leave(object sender, EventArgs e)
        {
            if (deadbandValueTextBox.Text == string.Empty)
            {
                deadbandValueTextBox.Text = c_deadbandValuePlaceholder;
                deadbandValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Wired to equalToTriggerValueTextBox's Enter event under this spelling, so renaming it
        /// also means changing the event hookup.
        /// </summary>
        private void eqaulToTriggerValueTextBox_Enter(object sender, EventArgs e)
        {
            if (equalToTriggerValueTextBox.Text == c_equalToTriggerValuePlaceholder)
            {
                equalToTriggerValueTextBox.Text = string.Empty;
                equalToTriggerValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Putting the placeholder back makes an empty box fail the explicit placeholder check in
        /// ControlsCompleted instead of passing as blank text.
        /// </summary>
        private void equalToTriggerValueTextBox_Leave(object sender, EventArgs e)
        {
            if (equalToTriggerValueTextBox.Text == string.Empty)
            {
                equalToTriggerValueTextBox.Text = c_equalToTriggerValuePlaceholder;
                equalToTriggerValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Same placeholder swap as the other boxes, using this box's own constant so each field is
        /// compared only with its own placeholder.
        /// </summary>
        private void lessThanThresholdValueTextBox_Enter(object sender, EventArgs e)
        {
            if (lessThanThresholdValueTextBox.Text == c_lessThanThresholdValuePlaceholder)
            {
                lessThanThresholdValueTextBox.Text = string.Empty;
                lessThanThresholdValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The grey placeholder fails double.TryParse, so an empty threshold is reported as invalid
        /// rather than read as zero.
        /// </summary>
        private void lessThanThresholdValueTextBox_Leave(object sender, EventArgs e)
        {
            if (lessThanThresholdValueTextBox.Text == string.Empty)
            {
                lessThanThresholdValueTextBox.Text = c_lessThanThresholdValuePlaceholder;
                lessThanThresholdValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Its placeholder text is the same as the greater-than deadband one, but each box's
        /// handlers only compare that box's text.
        /// </summary>
        private void lessThanDeadbandValueTextBox_Enter(object sender, EventArgs e)
        {
            if (lessThanDeadbandValueTextBox.Text == c_lessThanDeadbandValuePlaceholder)
            {
                lessThanDeadbandValueTextBox.Text = string.Empty;
                lessThanDeadbandValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restoring the placeholder keeps the grey-text state consistent with what LoadPage set in
        /// add mode.
        /// </summary>
        private void lessThanDeadbandValueTextBox_Leave(object sender, EventArgs e)
        {
            if (lessThanDeadbandValueTextBox.Text == string.Empty)
            {
                lessThanDeadbandValueTextBox.Text = c_lessThanDeadbandValuePlaceholder;
                lessThanDeadbandValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Resets the colour to black because LoadPage set the placeholder grey in add mode.
        /// </summary>
        private void greaterThanThresholdValueTextBox_Enter(object sender, EventArgs e)
        {
            if (greaterThanThresholdValueTextBox.Text == c_greaterThanThresholdValuePlaceholder)
            {
                greaterThanThresholdValueTextBox.Text = string.Empty;
                greaterThanThresholdValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Only an exactly empty string brings the placeholder back; partial input is left for
        /// validation to judge.
        /// </summary>
        private void greaterThanThresholdValueTextBox_Leave(object sender, EventArgs e)
        {
            if (greaterThanThresholdValueTextBox.Text == string.Empty)
            {
                greaterThanThresholdValueTextBox.Text = c_greaterThanThresholdValuePlaceholder;
                greaterThanThresholdValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Checks the exact placeholder string, so a user value that only resembles it is left
        /// alone.
        /// </summary>
        private void greaterThanDeadbandValueTextBox_Enter(object sender, EventArgs e)
        {
            if (greaterThanDeadbandValueTextBox.Text == c_greaterThanDeadbandValuePlaceholder)
            {
                greaterThanDeadbandValueTextBox.Text = string.Empty;
                greaterThanDeadbandValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Keeps the box non-empty after focus leaves, so Save would see either placeholder or user
        /// text, never blank.
        /// </summary>
        private void greaterThanDeadbandValueTextBox_Leave(object sender, EventArgs e)
        {
            if (greaterThanDeadbandValueTextBox.Text == string.Empty)
            {
                greaterThanDeadbandValueTextBox.Text = c_greaterThanDeadbandValuePlaceholder;
                greaterThanDeadbandValueTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Clears the placeholder so the user starts typing the integer period into an empty box.
        /// </summary>
        private void periodicMsValueTextBox_Enter(object sender, EventArgs e)
        {
            if (periodicMsValueTextBox.Text == c_periodicMsValuePlaceholder)
            {
                periodicMsValueTextBox.Text = string.Empty;
                periodicMsValueTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The restored placeholder fails int.TryParse, so leaving the period empty blocks
        /// completion.
        /// </summary>
        private void periodicMsValueTextBox_Leave(object sender, EventArgs e)
        {
            if (periodicMsValueTextBox.Text == string.Empty)
            {
                periodicMsValueTextBox.Text = c_periodicMsValuePlaceholder;
                periodicMsValueTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
