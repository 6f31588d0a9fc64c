/*
 * Declares an equatable, named stream mapping that belongs to a parent group and carries
 * reassignable event criteria; only its kind is read-only.
 */
using System;
using rIoTShared.EventCriteria;

namespace rIoTShared.StreamMappingGroups {
    public interface IStreamMapping : IEquatable<IStreamMapping> {
        MappingType Type { get; }

        String Name {
            get;
            set;
        }

        StreamMappingGroup ParentStreamMappingGroup {
            get;
            set;
        }

        EventCriteriaBase EventCriteria {
            get;
            set;
        }
    }
}
