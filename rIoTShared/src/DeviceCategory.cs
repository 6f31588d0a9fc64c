using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rIoTShared.DataQuerySources;
using rIoTShared.DataQuerySources.AttM2x;
using rIoTShared.DataQuerySources.GePredix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace rIoTShared
{
    /// <summary>
    /// A kind of device (a driver on the client side, a destination on the server side). Used as a
    /// dictionary key in rIoTConfig, so two categories with the same values are the same key, and
    /// the converter writes it as text for JSON dictionary keys.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(DeviceCategoryConverter))]
    public class DeviceCategory : IEquatable<DeviceCategory>
    {
        public string Display { get; set; }
        public bool IsClient { get; set; }
        public bool NumericOnly { get; set; }
        public List<string> UiColumnHeaders { get; set; }

        public DeviceCategory()
        {
        }

        public DeviceCategory(string _display, bool _isClient, bool _numericOnly, List<string> _uiColumnHeaders = null)
        {
            Display = _display;
            IsClient = _isClient;
            NumericOnly = _numericOnly;
            UiColumnHeaders = _uiColumnHeaders;
        }

        public IDataQuerySource CreateAnimatorDataSource()
        {
            if (this == DeviceCategories.AttM2x)
            {
                return new AttM2xDataSource();
            }
            if (this == DeviceCategories.GePredix)
            {
                return new GePredixDataSource();
            }
            return new ClientDataSource();
        }

        public override string ToString()
        {
            return Display;
        }

        public bool Equals(DeviceCategory other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return Display == other.Display && IsClient == other.IsClient && NumericOnly == other.NumericOnly &&
                (UiColumnHeaders ?? new List<string>()).SequenceEqual(other.UiColumnHeaders ?? new List<string>());
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DeviceCategory);
        }

        public override int GetHashCode()
        {
            return (((37 * 397) ^ (Display != null ? Display.GetHashCode() : 0)) * 397) ^ IsClient.GetHashCode();
        }

        public static bool operator ==(DeviceCategory a, DeviceCategory b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(DeviceCategory a, DeviceCategory b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Writes a category as the JSON text of its values, and reads it back from that text.
    /// </summary>
    public class DeviceCategoryConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                JObject category = JObject.Parse((string)value);
                return new DeviceCategory((string)category["Display"], (bool)category["IsClient"], (bool)category["NumericOnly"],
                    category["UiColumnHeaders"]?.ToObject<List<string>>());
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                DeviceCategory category = (DeviceCategory)value;
                return new JObject(new JProperty("Display", category.Display), new JProperty("IsClient", category.IsClient),
                    new JProperty("NumericOnly", category.NumericOnly),
                    new JProperty("UiColumnHeaders", category.UiColumnHeaders == null ? null : new JArray(category.UiColumnHeaders))).ToString(Formatting.None);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
