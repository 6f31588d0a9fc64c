using System.Windows.Forms;
using rIoTUi.Wizard;
using norraVio.Forms;
using rIoTShared;
using rIoTUi;
using rIoTCommon;
using rIoTShared.DynamicGraphics;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class TextDynamicGraphicPage1 : WizardPage
    {
        private TextGraphic dynamicGraphicToEdit;

        public TextDynamicGraphicPage1 (DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            // A null argument stays null for a new graphic. Any type other than TextGraphic throws
            // InvalidCastException.
            dynamicGraphicToEdit = (TextGraphic)_dynamicGraphicToEdit;

            ToolTip = "Configure the properties for the text dynamic graphic that you wish to create.";
        }

        /// <summary>
        /// The wizard is completed on load, so no input is needed here. This depends on
        /// ConfigureDynamicGraphicsForm.GRef being set by then.
        /// </summary>
        public override void LoadPage ()
        {
            // Shouldn't be visible for this page, displays an autmoatic summary.
            textDynamicGraphicTableLayoutPanel.Visible = false;

            // Get this going so the wizard can continue
            ConfigureDynamicGraphicsForm.GRef.Wizard.NotifyWizardCompleted();
        }

        /// <summary>
        /// There is nothing to validate, so the page always passes.
        /// </summary>
        public override bool ControlsCompleted ()
        {
            // Update the validation message
            ValidationMessage = string.Empty;

            return true;
        }

        public override bool Save ()
        {
            // Set the property in the configure dynamic graphic props
            ConfigureDynamicGraphicProps.DynamicGraphic =
                new TextGraphic(
                    ConfigureDynamicGraphicProps.Name,
                    "N/A",
                    ConfigureDynamicGraphicProps.ServerDeviceCategory,
                    ConfigureDynamicGraphicProps.ServerDeviceName,
                    ConfigureDynamicGraphicProps.ServerStreamName,
                    ConfigureDynamicGraphicProps.MappedSvgName);

            // Return state that all saving done
            return true;
        }
    }
}
