/*
 * Keeps the devices and stream mapping groups produced by cloning an asset in static lists, both
 * null until assigned.
 */
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Generic;
using rIoTShared.StreamMappingGroups;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace norraVio.WizardTemplates.CloneAsset
{
    public static class CloneAssetProps
    {
        public static List<Device> ClonedDevices;
        public static List<StreamMappingGroup> ClonedStreamMappingGroups;
    }
}
