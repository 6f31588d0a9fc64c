/*
 * Defines the row-based REST map template described as "Power BI", with three mapping entries that
 * take the stream name, the data timestamp and the data value. GetCustomHashCode folds the
 * template type, the description and each entry's name and mapping type into one int.
 */
using System;
using rIoTShared.RestApi;

namespace rIoTShared.RestApi
{
    [Serializable]
    public class PowerBiRestMap : RestMapTemplateBase
    {
        public override RestMapTemplateType TemplateType { get; } = RestMapTemplateType.RowBased;
        public override string Description { get; } = "Power BI";

        /// <summary>
        /// Built anew on each read, so edits to a returned element are lost, and GetCustomHashCode
        /// always hashes these fixed entries.
        /// </summary>
        public override RestMapProperty[] MappingList => new[]
        {
            new RestMapProperty {Name = "PBI_PointName", MappingType = RestGeneral.MappingType.StreamName},
            new RestMapProperty {Name = "PBI_Timestamp", MappingType = RestGeneral.MappingType.DataTimestamp},
            new RestMapProperty {Name = "PBI_PointValue", MappingType = RestGeneral.MappingType.DataValue}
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
