/*
 * Defines the abstract base for REST map templates, whose subclasses supply the type, description,
 * property mappings and hash code. Two templates count as equal when their Description and
 * TemplateType match, through Equals and the == operator alike. The attached type converter turns
 * a string into a template through RestGeneral.GetMapTemplate and turns a template back into its
 * Description, so a template can round-trip as text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace rIoTShared.RestApi
{
    /// <summary>
    /// The converter attribute lets serializers and designers store a template as its Description
    /// string.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(RestMapTemplateBaseConverter))]
    public abstract class RestMapTemplateBase : IRestMapTemplate, IEquatable<IRestMapTemplate>
    {
        public abstract RestMapTemplateType TemplateType { get; }
        public abstract string Description { get; }
        public abstract RestMapProperty[] MappingList { get; }

        public RestMapTemplateBase()
        {
        }

        public override string ToString()
        {
            return Description;
        }

        #region Equals and Operators

        /// <summary>
        /// Any IRestMapTemplate can be compared, not just subclasses; a null argument yields false.
        /// </summary>
        public bool Equals(IRestMapTemplate other)
        {
            if (this == null || other == null)
                return false;
            return this.Description == other.Description && this.TemplateType == other.TemplateType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRestMapTemplate);
        }

        /// <summary>
        /// Subclasses must keep GetCustomHashCode in step with Equals, so two templates with the
        /// same Description and TemplateType hash alike as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return GetCustomHashCode();
        }

        public static bool operator ==(RestMapTemplateBase a, RestMapTemplateBase b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
                return false;

            // Return true if the fields match
            return a.Description == b.Description && a.TemplateType == b.TemplateType;
        }

        public static bool operator !=(RestMapTemplateBase a, RestMapTemplateBase b)
        {
            return !(a == b);
        }

        #endregion

        #region ABSTRACT METHODS
        public abstract int GetCustomHashCode();
        #endregion
    }

    #region Converters

    public class RestMapTemplateBaseConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is String)
                return RestGeneral.GetMapTemplate(value.ToString());

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The value is cast straight to RestMapTemplateBase, so any other object type throws
            // InvalidCastException.
            if (destinationType == typeof(System.String))
                return ((RestMapTemplateBase)value).Description;

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    #endregion
}
