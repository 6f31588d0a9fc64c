namespace rIoTShared
{
    /// <summary>
    /// What a stream mapping or snapshot sends its data to.
    /// </summary>
    public enum MappingType
    {
        ServerStream,
        RestEndpoint,
        Email
    }

    /// <summary>
    /// Kinds of stream. System streams are the built-in status streams a driver keeps for a device,
    /// SystemCalculated the ones worked out from the traffic (counters), Packet a raw packet stream.
    /// </summary>
    public enum StreamType
    {
        String,
        Numeric,
        CriticalNumeric,
        System,
        SystemCalculated,
        Packet
    }

    /// <summary>
    /// Severity of an rIoTEvent, in the order of the event list's images.
    /// </summary>
    public enum EventType
    {
        Information,
        Warning,
        Error
    }
}

namespace rIoTShared.EventCriteria
{
    public enum EventCriteriaType
    {
        ChangeInValue,
        Deadband,
        EqualToValue,
        GreaterThan,
        LessThan,
        Periodic
    }

    /// <summary>
    /// TriggerOnAny sends each sample that meets the criteria; EdgeCapture also sends the sample
    /// before it.
    /// </summary>
    public enum EventCriteriaBehavior
    {
        TriggerOnAny,
        EdgeCapture
    }

    public interface IEventCriteria
    {
        string Name { get; set; }
        EventCriteriaType Type { get; }
    }
}

namespace rIoTShared.DynamicGraphics
{
    public enum GraphicType
    {
        Blink,
        Color,
        ColorRange,
        Fill,
        Text,
        Visibility,
        Gauge,
        Thermometer
    }

    public enum Visibility
    {
        Visible,
        Hidden
    }

    public interface IDynamicGraphic
    {
        string Name { get; set; }
        GraphicType Type { get; }
    }
}

namespace rIoTShared.Generic
{
    public enum InterfaceType
    {
        ClientInterface,
        ServerInterface
    }

    /// <summary>
    /// A device category served by a runtime library of its own, with its config file.
    /// </summary>
    public interface IGenericDeviceCategory
    {
        DeviceCategory Category { get; set; }
        object InitializeDefaultConfig();
        string GetConfigFileName();
        string GetRuntimeLibName();
        System.Collections.Generic.List<string> GetAuxLibNames();
    }
}

namespace rIoTShared.Config
{
    public enum LicenseType
    {
        Trial
    }

    public enum LicenseStatus
    {
        Trial
    }

    public enum HardwareIdType
    {
    }
}
