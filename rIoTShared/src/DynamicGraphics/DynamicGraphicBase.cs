/*
 * Base for every dynamic graphic. It stores the name, trigger, default and event effects as
 * objects, plus the device category, device name, stream name and SVG element id that link a
 * graphic to live data. GetComponents resolves that link through the config before each render,
 * and EffectColor turns a stored colour effect back into a Color. Equality and hashing go by name
 * and type alone.
 */
using System;
using System.Drawing;

namespace rIoTShared.DynamicGraphics
{
    //the trigger will be set and if the trigger matches the device's value, the event color will be trigger
    [Serializable]
    public abstract class DynamicGraphicBase : IDynamicGraphic
    {
        public DynamicGraphicBase()
        {
        }

        public abstract GraphicType Type { get; }
        public string Name { get; set; }
        public Object Trigger { get; set; }
        public Object DefaultEffect { get; set; }
        public Object EventEffect { get; set; }
        public DeviceCategory ServerDeviceCategory { get; set; }
        public string ServerDeviceName { get; set; }
        public string ServerStreamName { get; set; }
        public string MappedSvgElementName { get; set; }

        /// <summary>
        /// A colour effect: a Color, or its text ("Red", "10, 200, 30") once the config has been
        /// saved and read back.
        /// </summary>
        public static Color EffectColor(object _effect)
        {
            // A null effect fails at ToString, and text the converter cannot parse throws, so
            // callers get an exception rather than a fallback colour.
            return _effect is Color color ? color : (Color)new ColorConverter().ConvertFromInvariantString(_effect.ToString());
        }

        /// <summary>
        /// Resolves the device, then the stream by name, and stops at the first failure with a
        /// message naming this graphic; any exception becomes a false result. When only the stream
        /// is missing, the device out value is left set.
        /// </summary>
        public bool GetComponents(rIoTConfig _rIoTConfig, out Device _serverDevice, out DeviceStream _serverStream, out string _errorMessage)
        {
            _serverDevice = null;
            _serverStream = null;
            _errorMessage = null;
            try
            {
                if (_rIoTConfig == null)
                {
                    _errorMessage = "Error getting dynamic graphic named " + this.Name + "'s mapped components, there is no instance of rIoT config passed into function to reference.";
                    return false;
                }

                if (!_rIoTConfig.GetDevice(this.ServerDeviceCategory, this.ServerDeviceName, out _serverDevice))
                {
                    _errorMessage = "Error getting dynamic graphic named " + this.Name + "'s server device.";
                    return false;
                }

                if (_serverDevice.Streams.ContainsKey(this.ServerStreamName))
                {
                    _serverStream = _serverDevice.Streams[this.ServerStreamName];
                }
                else
                {
                    _errorMessage = "Error getting dynamic graphic named " + this.Name + "'s server stream.";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = "Error getting dynamic graphic named " + this.Name + "'s components: " + ex.ToString();
                return false;
            }
        }

        public bool Equals(IDynamicGraphic other)
        {
            if ((object)other == null || this == null)
            {
                return false;
            }
 
            // Trigger, effects and mapping are ignored, so two graphics with the same name and
            // type are equal.
            return (this.Name == other.Name) && (this.Type == other.Type);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as IDynamicGraphic);
        }

        public override int GetHashCode()
        {
            // % binds tighter than ^, so this is h ^ (7 % h): for a hash of 10 that is 10 ^ 7 =
            // 13. The hash depends only on Name, so graphics that compare equal share a hash.
            return Name.GetHashCode() ^ 7 % Name.GetHashCode();
        }

        public static bool operator ==(DynamicGraphicBase a, DynamicGraphicBase b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return ((a.Name == b.Name) && (a.Type == b.Type));
        }

        public static bool operator !=(DynamicGraphicBase a, DynamicGraphicBase b)
        {
            return !(a == b);
        }
    }

}
