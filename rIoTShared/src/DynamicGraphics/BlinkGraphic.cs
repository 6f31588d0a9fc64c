/*
 * Holds the settings a blink update works from: a trigger value, a default and an event colour,
 * the device category, device name and stream whose values are compared with the trigger, and the
 * id of the SVG element to recolour. All of them are kept in the inherited properties, with the
 * colours boxed as objects.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace rIoTShared.DynamicGraphics
{
    [Serializable]
    public class BlinkGraphic : DynamicGraphicBase
    {
        public override GraphicType Type { get; }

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

        public BlinkGraphic()
        {

        }

        public BlinkGraphic(string _name, object _trigger, Color _defaultColor, Color _eventColor, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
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
    }
}
