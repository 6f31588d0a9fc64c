using System;
using System.Collections.Concurrent;

namespace rIoTShared.DynamicGraphics
{
    /// <summary>
    /// A project's drawing (the SVG file's bytes) and the graphics that animate its elements,
    /// keyed by graphic name.
    /// </summary>
    [Serializable]
    public class DynamicGraphicsConfig
    {
        public static DynamicGraphicsConfig GRef { get; set; }

        public string ConfigFileName { get; set; } = "config.rgraphics";

        public ConcurrentDictionary<string, DynamicGraphicBase> DynamicGraphics { get; set; } = new ConcurrentDictionary<string, DynamicGraphicBase>();

        public byte[] SvgFileBytes { get; set; }
    }
}
