using System;

namespace rIoTShared.DynamicGraphics
{
    /// <summary>
    /// Shows the stream's value as the text of the mapped element.
    /// </summary>
    [Serializable]
    public class TextGraphic : DynamicGraphicBase
    {
        public override GraphicType Type { get; } = GraphicType.Text;

        public TextGraphic()
        {
        }

        public TextGraphic(string _name, object _trigger, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
        {
            this.Name = _name;
            this.Trigger = _trigger;
            this.ServerDeviceCategory = _serverDeviceCategory;
            this.ServerDeviceName = _serverDeviceName;
            this.ServerStreamName = _serverStreamName;
            this.MappedSvgElementName = _mappedSvgName;
        }
    }
}
