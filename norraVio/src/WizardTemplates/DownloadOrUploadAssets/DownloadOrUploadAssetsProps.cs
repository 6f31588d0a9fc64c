/*
 * Static flags that select which asset kinds a download or upload includes: config file, firmware,
 * extension files and graphics. Each defaults to false.
 */
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Config;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.DownloadOrUploadAssets
{
    public static class DownloadOrUploadAssetsProps
    {
        public static bool rIoTConfigFile;
        public static bool FirmwareFiles;
        public static bool ExtensionFiles;
        public static bool GraphicsFiles;
    }
}
