/*
 * Describes a REST mapping template as a layout kind, a description and an array of properties,
 * each pairing a name with a mapping type; templates are equatable.
 */
using System;

namespace rIoTShared.RestApi {
    public interface IRestMapTemplate : IEquatable<IRestMapTemplate> {
        RestMapTemplateType TemplateType { get; }

        string Description { get; }

        RestMapProperty[] MappingList { get; }
    }

    [Serializable]
    public struct RestMapProperty {
        public string Name;
        public RestGeneral.MappingType MappingType;
    }

    [Serializable]
    public enum RestMapTemplateType {
        CsvBased,
        RowBased,
        PointBased
    }
}
