/*
 * Maps a numeric stream value to a colour through sorted break points. ColorRangeEffect holds the
 * break points and looks up the colour, and ColorRangeGraphic carries one as its event effect. The
 * animator fills the mapped element from the range on every value, without consulting the trigger
 * or the default colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace rIoTShared.DynamicGraphics
{
    [Serializable]
    public class ColorRangeEffect
    {
        public SortedDictionary<double, Color> ColorRange {get; set;}

        /// <summary>
        /// Picks the colour of the smallest key at or above the value, and falls back to the
        /// largest key when the value is above them all. With keys 10, 20 and 30, a value of 15
        /// gives the colour at 20, 5 gives 10, and 35 gives 30.
        /// </summary>
        public Color GetColor(double _currentValue)
        {
            double breakValue;
            try
            {
                breakValue = ColorRange.Where(x => x.Key >= _currentValue).OrderBy(x => x.Key).First().Key;
            }
            catch
            {
                // First throws when no key qualifies, which lands here.
                breakValue = ColorRange.Last().Key;
            }
            
            return ColorRange[breakValue];
        }

        public ColorRangeEffect()
        {
            
        }

        public ColorRangeEffect(SortedDictionary<double, Color> _colorRange)
        {
            this.ColorRange = _colorRange;
        }

        public override string ToString()
        {
            var results = string.Empty;
            foreach(var color in this.ColorRange)
            {
                results += color.Key + ": " + color.Value.ToString() + ", ";
            }

            // Drops the trailing comma and space, so at least one entry is needed.
            results = results.Substring(0, results.Length - 2);
            return results;
        }
    }

    [Serializable]
    public class ColorRangeGraphic : DynamicGraphicBase
    {
        [IgnoreDataMember]
        private Color defaultColor
        {
            get { return (Color)this.DefaultEffect; }
        }

        [IgnoreDataMember]
        private ColorRangeEffect eventColorRange
        {
            get { return (ColorRangeEffect)this.EventEffect; }
        }
        public override GraphicType Type { get; } = GraphicType.ColorRange;

        public ColorRangeGraphic()
        {

        }

        public ColorRangeGraphic(string _name, object _trigger, Color _defaultColor, ColorRangeEffect _eventColorRange, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
        {
            this.Name = _name;
            this.Trigger = _trigger;
            this.DefaultEffect = _defaultColor;
            this.EventEffect = _eventColorRange;
            this.ServerDeviceCategory = _serverDeviceCategory;
            this.ServerDeviceName = _serverDeviceName;
            this.ServerStreamName = _serverStreamName;
            this.MappedSvgElementName = _mappedSvgName;
        }

    }
}
