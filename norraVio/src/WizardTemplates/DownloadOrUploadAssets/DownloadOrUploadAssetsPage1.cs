using rIoTUi.Wizard;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.DownloadOrUploadAssets
{
    /// <summary>
    /// Chooses which assets move between the project and the connected target.
    /// </summary>
    public class DownloadOrUploadAssetsPage1 : WizardPage
    {
        private CheckBox rIoTConfigCheckBox = new CheckBox { Text = "rIoT config", AutoSize = true };
        private CheckBox extensionsCheckBox = new CheckBox { Text = "Extensions (runtime libraries and their configs)", AutoSize = true };
        private CheckBox firmwareCheckBox = new CheckBox { Text = "Firmware", AutoSize = true };
        private CheckBox graphicsCheckBox = new CheckBox { Text = "Graphics", AutoSize = true };

        public DownloadOrUploadAssetsPage1()
        {
            Dock = DockStyle.Fill;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { rIoTConfigCheckBox, extensionsCheckBox, firmwareCheckBox, graphicsCheckBox });
            Controls.Add(panel);
            ToolTip = "Choose the assets to move.";
        }

        public override void LoadPage()
        {
            rIoTConfigCheckBox.Checked = DownloadOrUploadAssetsProps.rIoTConfigFile;
            extensionsCheckBox.Checked = DownloadOrUploadAssetsProps.ExtensionFiles;
            firmwareCheckBox.Checked = DownloadOrUploadAssetsProps.FirmwareFiles;
            graphicsCheckBox.Checked = DownloadOrUploadAssetsProps.GraphicsFiles;
        }

        public override bool ControlsCompleted()
        {
            if (!rIoTConfigCheckBox.Checked && !extensionsCheckBox.Checked && !firmwareCheckBox.Checked && !graphicsCheckBox.Checked)
            {
                ValidationMessage = "Choose at least one asset.";
                return false;
            }
            return true;
        }

        public override bool Save()
        {
            DownloadOrUploadAssetsProps.rIoTConfigFile = rIoTConfigCheckBox.Checked;
            DownloadOrUploadAssetsProps.ExtensionFiles = extensionsCheckBox.Checked;
            DownloadOrUploadAssetsProps.FirmwareFiles = firmwareCheckBox.Checked;
            DownloadOrUploadAssetsProps.GraphicsFiles = graphicsCheckBox.Checked;
            return true;
        }
    }
}
