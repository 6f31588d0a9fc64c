/*
 * Holds, in static fields, the settings of the dynamic graphic being configured: its SVG, type,
 * name, the name it had before editing, and the server device and stream it maps to.
 */
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.DynamicGraphics;
using rIoTShared.Generic;
using System;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public static class ConfigureDynamicGraphicProps
    {
        public static string MappedSvgName;
        public static GraphicType Type;
        public static string Name;
        public static string NameBeforeEdit;
        public static DeviceCategory ServerDeviceCategory;
        public static string ServerDeviceName;
        public static string ServerStreamName;
        public static DynamicGraphicBase DynamicGraphic;
    }
}
