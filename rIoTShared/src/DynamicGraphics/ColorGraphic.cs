/*
 * Holds the settings for an SVG element whose fill follows a trigger. The animator paints the
 * event colour while the mapped stream's value matches the trigger, compared as text, and paints
 * the default colour otherwise. Unlike the blink update, it keeps the event colour for as long as
 * the match lasts.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace rIoTShared.DynamicGraphics
{
    //the trigger will be set and if the trigger matches the device's value, the event color will be trigger
    [Serializable]
    public class ColorGraphic : DynamicGraphicBase
    {
        [IgnoreDataMember]
        private Color defaultColor
        {
            get { return (Color)this.DefaultEffect; }
        }

        [IgnoreDataMember]
        private Color eventColor
        {
            get { return (Color)this.EventEffect; }
        }

        public ColorGraphic()
        {

        }

        public ColorGraphic(string _name, object _trigger, Color _defaultColor, Color _eventColor, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
        {
            this.Name = _name;
            this.Trigger = _trigger;
            this.DefaultEffect = _defaultColor;
            this.EventEffect = _eventColor;
            this.ServerDeviceCategory = _serverDeviceCategory;
            this.ServerDeviceName = _serverDeviceName;
            this.ServerStreamName = _serverStreamName;
            this.MappedSvgElementName = _mappedSvgName;
        }
        /// <summary>
        /// The animator switches on this value to reach the colour update.
        /// </summary>
        public override GraphicType Type { get; } = GraphicType.Color;
    }
}
