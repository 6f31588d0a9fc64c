using System;

namespace rIoTShared.DynamicGraphics
{
    /// <summary>
    /// Shows or hides the mapped element: the event visibility while the value matches the
    /// trigger, the default one otherwise.
    /// </summary>
    [Serializable]
    public class VisibilityGraphic : DynamicGraphicBase
    {
        public override GraphicType Type { get; } = GraphicType.Visibility;

        public VisibilityGraphic()
        {
        }

        public VisibilityGraphic(string _name, object _trigger, Visibility _defaultVisibility, Visibility _eventVisibility, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
        {
            this.Name = _name;
            this.Trigger = _trigger;
            this.DefaultEffect = _defaultVisibility;
            this.EventEffect = _eventVisibility;
            this.ServerDeviceCategory = _serverDeviceCategory;
            this.ServerDeviceName = _serverDeviceName;
            this.ServerStreamName = _serverStreamName;
            this.MappedSvgElementName = _mappedSvgName;
        }
    }
}
