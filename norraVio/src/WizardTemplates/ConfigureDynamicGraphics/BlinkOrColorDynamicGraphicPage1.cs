/*
 * Collects a base colour, a trigger colour and a trigger value, and on Save turns them into a
 * ColorGraphic or BlinkGraphic stored in ConfigureDynamicGraphicProps.DynamicGraphic, picked by
 * ConfigureDynamicGraphicProps.Type. LoadPage fills the controls from an existing graphic when one
 * is being edited; otherwise it shows grey placeholder text. The Enter and Leave handlers swap
 * that placeholder out and back in, and ControlsCompleted rejects empty text or the placeholder
 * itself. The colour buttons store the dialog's choice in the two colour fields that Save later
 * reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using rIoTShared;
using rIoTUi.Wizard;
using rIoTShared.DynamicGraphics;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class BlinkOrColorDynamicGraphicPage1 : WizardPage
    {
        // member variables
        DynamicGraphicBase dynamicGraphicToEdit;
        /// <summary>
        /// Until a dialog returns OK or LoadPage reads an edited graphic, both colours keep the
        /// default Color value, and Save passes that value on unchanged.
        /// </summary>
        Color baseColorSelected;
        Color triggerColorSelected;
        /// <summary>
        /// The placeholder also acts as a marker: ControlsCompleted and the Enter handler compare
        /// the text to it exactly, so a user who types this exact string is treated as having
        /// entered nothing.
        /// </summary>
        const string c_triggerValuePlaceholder = "Enter an alphanumeric value..";

        /// <summary>
        /// A null argument means a new graphic is being created; a non-null graphic makes LoadPage
        /// prefill the controls from it.
        /// </summary>
        public BlinkOrColorDynamicGraphicPage1(DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            // set variables
            dynamicGraphicToEdit = _dynamicGraphicToEdit;
            ToolTip = "Configure the properties for the blink or color dynamic graphic that you wish to create.";
        } // end BlinkOrColorDynamicGraphicPage1 Constructor

        public override void LoadPage()
        {
            if (dynamicGraphicToEdit != null)
            {
                // In edit mode, both effects hold colours (as text once saved and read back).
                baseColorSelected = DynamicGraphicBase.EffectColor(dynamicGraphicToEdit.DefaultEffect);
                triggerColorSelected = DynamicGraphicBase.EffectColor(dynamicGraphicToEdit.EventEffect);
                baseColorPictureBox.BackColor = baseColorSelected;
                triggerColorPictureBox.BackColor = triggerColorSelected;
                triggerValueTextBox.Text = dynamicGraphicToEdit.Trigger.ToString();
            }
            else
            {
                // placeholder for specifying a trigger value
                if (String.IsNullOrEmpty(triggerValueTextBox.Text))
                {
                    triggerValueTextBox.Text = c_triggerValuePlaceholder;
                    triggerValueTextBox.ForeColor = Color.Gray;
                }
            }
        } // end LoadPage

        public override bool ControlsCompleted()
        {
            // Cleared first so that a message from an earlier failed check does not remain after a
            // later check passes.
            ValidationMessage = string.Empty;

            // Any other text passes, including whitespace only; no character check is done here
            // despite the message.
            if (String.IsNullOrEmpty(triggerValueTextBox.Text) ||
                triggerValueTextBox.Text == c_triggerValuePlaceholder)
            {
                ValidationMessage = "Please enter an alphanumeric trigger value.";
                return false;
            }

            return true;
        } // end ControlsCompleted

        public override bool Save()
        {
            // The cast needs Type to hold a GraphicType; for any value other than Color or Blink,
            // DynamicGraphic is left as it was and Save still returns true.
            var typeObject = (GraphicType)ConfigureDynamicGraphicProps.Type;
            if (typeObject == GraphicType.Color)
            {
                ConfigureDynamicGraphicProps.DynamicGraphic = new ColorGraphic(
                    ConfigureDynamicGraphicProps.Name,
                    triggerValueTextBox.Text,
                    baseColorSelected,
                    triggerColorSelected,
                    ConfigureDynamicGraphicProps.ServerDeviceCategory,
                    ConfigureDynamicGraphicProps.ServerDeviceName,
                    ConfigureDynamicGraphicProps.ServerStreamName,
                    ConfigureDynamicGraphicProps.MappedSvgName
                    );
            }
            else if (typeObject == GraphicType.Blink)
            {
                ConfigureDynamicGraphicProps.DynamicGraphic = new BlinkGraphic(
                    ConfigureDynamicGraphicProps.Name,
                    triggerValueTextBox.Text,
                    baseColorSelected,
                    triggerColorSelected,
                    ConfigureDynamicGraphicProps.ServerDeviceCategory,
                    ConfigureDynamicGraphicProps.ServerDeviceName,
                    ConfigureDynamicGraphicProps.ServerStreamName,
                    ConfigureDynamicGraphicProps.MappedSvgName
                    );
            }

            return true;
        } // end Save

        private void selectBaseColorButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves both the stored colour and the swatch unchanged, so an earlier
                // choice is kept.
                if (baseColorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    baseColorSelected = baseColorDialog.Color;
                    baseColorPictureBox.BackColor = baseColorSelected;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as events rather than rethrown, so the wizard stays open with
                // the previous colour.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error selecting the base color for dynamic graphics definition: " + ex.ToString()), false);
            }
        } // end selectBaseColorButton_Click

        private void selectTriggerColorButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Works the same way as the base colour button; Cancel keeps the previous trigger
                // colour.
                if (triggerColorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    triggerColorSelected = triggerColorDialog.Color;
                    triggerColorPictureBox.BackColor = triggerColorSelected;
                }
            }
            catch (Exception ex)
            {
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error selecting the trigger color for dynamic graphics definition: " + ex.ToString()), false);
            }
        } // end selectTriggerColorButton_Click

        private void triggerValueTextBox_Enter(object sender, EventArgs e)
        {
            // clear placeholder text
            if (triggerValueTextBox.Text == c_triggerValuePlaceholder)
            {
                triggerValueTextBox.Text = string.Empty;
                // Resets the text to black because the placeholder was drawn in grey.
                triggerValueTextBox.ForeColor = Color.Black;
            }
        } // end triggerValueTextBox_Enter

        private void triggerValueTextBox_Leave(object sender, EventArgs e)
        {
            // fill in placeholder text
            if (triggerValueTextBox.Text == string.Empty)
            {
                triggerValueTextBox.Text = c_triggerValuePlaceholder;
                triggerValueTextBox.ForeColor = Color.Gray;
            }
        } // end triggerValueTextBox_Leave
    } // end class BlinkOrColorDynamicGraphicPage1
} // end namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
