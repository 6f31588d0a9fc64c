using rIoTShared.DynamicGraphics;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class VisibilityDynamicGraphicPage1 : rIoTUi.Wizard.WizardPage
    {
        /// <summary>
        /// Constants start
        /// </summary>
        const string c_triggerValuePlaceholder = "Enter an alphanumeric value..";
        /// <summary>
        /// Constants end
        /// </summary>

        /// <summary>
        /// Private members start
        /// </summary>
        VisibilityGraphic dynamicGraphicToEdit;
        /// <summary>
        /// Private members end
        /// </summary>

        public VisibilityDynamicGraphicPage1(DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // A null argument stays null through the cast and means add mode; an argument of any
            // other DynamicGraphicBase subtype throws InvalidCastException here.
            dynamicGraphicToEdit = (VisibilityGraphic)_dynamicGraphicToEdit;
            ToolTip = "Configure the properties for the visibility dynamic graphic that you wish to create.";
        }

        public override void LoadPage()
        {
            // Check if we have a dynamic graphic to edit. If not, this is the add wizard (otherwise an edit wizard).
            // If the dynamic graphic is not null, check its properties to see if they are specialized.
            if (dynamicGraphicToEdit != null)
            {
                // Set the trigger value.
                triggerValueTextBox.Text = dynamicGraphicToEdit.Trigger.ToString();

                // The effect is the enum, or its number once saved and read back.
                if ((Visibility)Enum.ToObject(typeof(Visibility), dynamicGraphicToEdit.DefaultEffect) == Visibility.Visible)
                {
                    visibleRadioButton.Checked = true;
                }
                else
                {
                    hiddenRadioButton.Checked = true;
                }
            }
            else
            {
                // Set the placeholder on the trigger value text box.
                if (string.IsNullOrEmpty(triggerValueTextBox.Text))
                {
                    // Gray marks the placeholder; the Enter handler clears it and restores black.
                    triggerValueTextBox.Text = c_triggerValuePlaceholder;
                    triggerValueTextBox.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }

        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // The designer checks the hidden button by default, so this fails only if both buttons
            // were cleared.
            if(!visibleRadioButton.Checked && !hiddenRadioButton.Checked)
            {
                ValidationMessage = "Please select a default visibility state.";
                return false;
            }

            // Placeholder text counts as no entry, so a value typed identical to it is rejected
            // too. Whitespace-only text passes this check.
            if(string.IsNullOrEmpty(triggerValueTextBox.Text) || triggerValueTextBox.Text == c_triggerValuePlaceholder)
            {
                ValidationMessage = "Please enter an alphanumeric trigger value.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            Visibility defaultEffect = visibleRadioButton.Checked ?
                Visibility.Visible : Visibility.Hidden;

            // The alternate state is always the opposite of the default one.
            Visibility alternateEffect = visibleRadioButton.Checked ?
                Visibility.Hidden : Visibility.Visible;

            // This replaces whatever graphic the shared props held, including the one being
            // edited.
            ConfigureDynamicGraphicProps.DynamicGraphic = new VisibilityGraphic(ConfigureDynamicGraphicProps.Name, triggerValueTextBox.Text, defaultEffect,
                alternateEffect, ConfigureDynamicGraphicProps.ServerDeviceCategory, ConfigureDynamicGraphicProps.ServerDeviceName,
                ConfigureDynamicGraphicProps.ServerStreamName, ConfigureDynamicGraphicProps.MappedSvgName);

            return true;
        }

        private void triggerValueTextBox_Enter(object sender, EventArgs e)
        {
            if (triggerValueTextBox.Text == c_triggerValuePlaceholder)
            {
                triggerValueTextBox.Text = string.Empty;
                triggerValueTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void triggerValueTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the placeholder only for fully empty text.
            if (triggerValueTextBox.Text == string.Empty)
            {
                triggerValueTextBox.Text = c_triggerValuePlaceholder;
                triggerValueTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}
