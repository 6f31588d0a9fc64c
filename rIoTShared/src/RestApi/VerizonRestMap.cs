/*
 * Defines the point-based REST map template described as "Verizon", with a single mapping entry
 * that takes the data value. Its hash mixes the same parts in the same order as the Power BI
 * template, so the two differ only through their fixed values.
 */
using System;
using rIoTShared.RestApi;

namespace rIoTShared.RestApi
{
    [Serializable]
    public class VerizonRestMap : RestMapTemplateBase
    {
        public override RestMapTemplateType TemplateType { get; } = RestMapTemplateType.PointBased;
        public override string Description { get; } = "Verizon";

        /// <summary>
        /// Rebuilt on each read, so the hash loop runs over one fresh entry.
        /// </summary>
        public override RestMapProperty[] MappingList => new[]
        {
            new RestMapProperty {Name = "VTS_PointValue", MappingType = RestGeneral.MappingType.DataValue}
        };

        public override int GetCustomHashCode()
        {
            unchecked
            {
                int _result = 37;
                _result = (_result * 397) ^ TemplateType.GetHashCode();
                _result = (_result * 397) ^ (Description != null ? Description.GetHashCode() : 0);

                foreach (RestMapProperty _mapProperty in MappingList)
                {
                    _result = (_result * 397) ^ (_mapProperty.Name != null ? _mapProperty.Name.GetHashCode() : 0);
                    _result = (_result * 397) ^ _mapProperty.MappingType.GetHashCode();
                }

                return _result;
            }
        }
    }
}
