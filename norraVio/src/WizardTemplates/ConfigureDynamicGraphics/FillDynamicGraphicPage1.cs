/*
 * Collects a minimum, a maximum, a number of breaks and a fill color for a fill graphic within a
 * wizard. LoadPage either copies these values from the graphic being edited or shows gray
 * placeholder hints, and the Enter/Leave handlers swap those hints out and back in.
 * ControlsCompleted parses the three text boxes into the entered-value fields. Save then builds a
 * new FillGraphic from those fields and the picked color and stores it in
 * ConfigureDynamicGraphicProps, so it depends on a successful ControlsCompleted having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using rIoTUi.Wizard;
using norraVio.Forms;
using rIoTShared;
using rIoTUi;
using rIoTCommon;
using rIoTShared.DynamicGraphics;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class FillDynamicGraphicPage1 : WizardPage
    {
        /// <summary>
        /// Null when a new graphic is being created; otherwise its default effect supplies the
        /// initial field values.
        /// </summary>
        private FillGraphic dynamicGraphicToEdit;

        /// <summary>
        /// Set only by the TryParse calls in ControlsCompleted and read by Save.
        /// </summary>
        private double minimumEntered;
        private double maximumEntered;
        private UInt32 numberOfBreaksEntered;
        /// <summary>
        /// Set from the existing effect in LoadPage or from the color dialog. On a new graphic
        /// where no color is picked, it keeps the default Color value.
        /// </summary>
        private Color fillColorSelected;

        /// <summary>
        /// The handlers compare text against these exact strings. None of them parses as a number,
        /// so a field left showing its hint fails validation.
        /// </summary>
        const string c_minimumPlaceholder = "Enter a minimum value..";
        const string c_maximumPlaceholder = "Enter a maximum value..";
        const string c_numberOfBreaksPlaceholder = "Enter a positive integer..";

        public FillDynamicGraphicPage1 (DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            // A null argument stays null. Any non-null graphic that is not a FillGraphic makes
            // this cast throw.
            dynamicGraphicToEdit = (FillGraphic)_dynamicGraphicToEdit;

            ToolTip = "Configure the properties for the fill dynamic graphic that you wish to create.";
        }

        /// <summary>
        /// The early return keeps the edited values from being overwritten by placeholders. Only
        /// the breaks box is checked, so revisiting the page after typing leaves all three entries
        /// as they are.
        /// </summary>
        public override void LoadPage ()
        {
            // If we're editing an existing dynamic graphic, we can fill up the fields.
            if (dynamicGraphicToEdit != null)
            {
                // Set the minimum
                minimumTextBox.Text = ((FillEffect)dynamicGraphicToEdit.DefaultEffect).Minimum.ToString();

                // Set the maximum
                maximumTextBox.Text = ((FillEffect)dynamicGraphicToEdit.DefaultEffect).Maximum.ToString();

                // Set the number of breaks
                numberOfBreaksTextBox.Text = ((FillEffect)dynamicGraphicToEdit.DefaultEffect).NumberOfBreaks.ToString();

                // Set the fill color
                fillColorSelected = ((FillEffect)dynamicGraphicToEdit.DefaultEffect).FillColor;
                // The picture box acts as the color preview.
                fillColorPictureBox.BackColor = fillColorSelected;

                return;
            }

            // Display placeholders if the fields are still empty
            if (string.IsNullOrEmpty(numberOfBreaksTextBox.Text))
            {
                // The gray fore color marks hint text; the Enter handlers turn it black once the
                // hint is cleared.
                minimumTextBox.Text = c_minimumPlaceholder;
                minimumTextBox.ForeColor = Color.Gray;
                maximumTextBox.Text = c_maximumPlaceholder;
                maximumTextBox.ForeColor = Color.Gray;
                numberOfBreaksTextBox.Text = c_numberOfBreaksPlaceholder;
                numberOfBreaksTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// The fields are parsed in the order minimum, maximum, breaks, and the first failure sets
        /// the message and stops. For example, "-5" parses as a double but fails as UInt32, so it
        /// is rejected only as the number of breaks. Parsing follows the current culture's number
        /// format.
        /// </summary>
        public override bool ControlsCompleted ()
        {
            // Update the validation message
            ValidationMessage = string.Empty;

            // Checking if unable to parse the minimum entered
            if (!double.TryParse(minimumTextBox.Text, out minimumEntered))
            {
                ValidationMessage = "Please enter a valid number for the minimum.";
                return false;
            }

            // Checking if unable to parse the maximum entered
            if (!double.TryParse(maximumTextBox.Text, out maximumEntered))
            {
                ValidationMessage = "Please enter a valid number for the maximum.";
                return false;
            }

            // Checking if unable to parse the number of breaks entered
            if (!UInt32.TryParse(numberOfBreaksTextBox.Text, out numberOfBreaksEntered))
            {
                ValidationMessage = "Please enter a valid positive integer for the number of breaks.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The unsigned break count is cast to int because the FillEffect constructor takes an int.
        /// </summary>
        public override bool Save ()
        {
            // The same effect is used as default and current effect
            FillEffect fillEffect = new FillEffect(minimumEntered, maximumEntered, (int)numberOfBreaksEntered, fillColorSelected);

            // Set the property in the configure dynamic graphic props
            ConfigureDynamicGraphicProps.DynamicGraphic =
                new FillGraphic(
                    ConfigureDynamicGraphicProps.Name,
                    "N/A",
                    fillEffect,
                    fillEffect,
                    ConfigureDynamicGraphicProps.ServerDeviceCategory,
                    ConfigureDynamicGraphicProps.ServerDeviceName,
                    ConfigureDynamicGraphicProps.ServerStreamName,
                    ConfigureDynamicGraphicProps.MappedSvgName);

            // Return state that all saving done
            return true;
        }

        /// <summary>
        /// Cancelling the dialog returns early and keeps the previous color. Errors are reported as
        /// error events rather than thrown.
        /// </summary>
        private void selectFillColorButton_Click (object sender, EventArgs e)
        {
            try
            {
                // Show the color dialog
                if (fontColorDialog.ShowDialog(this) != DialogResult.OK) return;

                // Update the callback color
                fillColorSelected = fontColorDialog.Color;
                fillColorPictureBox.BackColor = fillColorSelected;
            }
            catch(Exception ex)
            {
                ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(EventType.Error, 
                    "Error selecting the fill color for dynamic graphics definition: " + ex.ToString()), false);
            }
        }

        /// <summary>
        /// The hint is cleared only when the text matches it exactly, so user input is never wiped
        /// on focus.
        /// </summary>
        private void minimumTextBox_Enter (object sender, EventArgs e)
        {
            if (minimumTextBox.Text == c_minimumPlaceholder)
            {
                minimumTextBox.Text = string.Empty;
                minimumTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Only a completely empty box gets the hint back; whitespace is left as typed.
        /// </summary>
        private void minimumTextBox_Leave (object sender, EventArgs e)
        {
            if (minimumTextBox.Text == string.Empty)
            {
                minimumTextBox.Text = c_minimumPlaceholder;
                minimumTextBox.ForeColor = Color.Gray;
            }
        }

        private void maximumTextBox_Enter (object sender, EventArgs e)
        {
            if (maximumTextBox.Text == c_maximumPlaceholder)
            {
                maximumTextBox.Text = string.Empty;
                maximumTextBox.ForeColor = Color.Black;
            }
        }

        private void maximumTextBox_Leave (object sender, EventArgs e)
        {
            if (maximumTextBox.Text == string.Empty)
            {
                maximumTextBox.Text = c_maximumPlaceholder;
                maximumTextBox.ForeColor = Color.Gray;
            }
        }

        private void numberOfBreaksTextBox_Enter (object sender, EventArgs e)
        {
            if (numberOfBreaksTextBox.Text == c_numberOfBreaksPlaceholder)
            {
                numberOfBreaksTextBox.Text = string.Empty;
                numberOfBreaksTextBox.ForeColor = Color.Black;
            }
        }

        private void numberOfBreaksTextBox_Leave (object sender, EventArgs e)
        {
            if (numberOfBreaksTextBox.Text == string.Empty)
            {
                numberOfBreaksTextBox.Text = c_numberOfBreaksPlaceholder;
                numberOfBreaksTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
