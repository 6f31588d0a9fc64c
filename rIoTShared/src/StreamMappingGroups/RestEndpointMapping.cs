/*
 * Links a stream mapping group's input stream to a REST endpoint and holds an event criteria
 * object. Unlike the snapshot mappings it has no queue id; the constructor only stores its
 * arguments. CreateName reads the input device and stream from the parent group, adds the
 * endpoint's template description and name, and appends counters until the group's Mappings has no
 * such key.
 */
using System;
using rIoTShared.EventCriteria;
using rIoTShared.RestApi;

namespace rIoTShared.StreamMappingGroups
{
    [Serializable]
    public class RestEndpointMapping : StreamMappingBase
    {
        public override string Name { get; set; }
        public override StreamMappingGroup ParentStreamMappingGroup { get; set; }
        
        public override MappingType Type { get; } = MappingType.RestEndpoint;
        public override EventCriteriaBase EventCriteria { get; set; }
        public RestEndpoint RestEndpoint { get; set; }

        public RestEndpointMapping(string _name, StreamMappingGroup _parentStreamMappingGroup, EventCriteriaBase _eventCriteria, RestEndpoint _restEndpoint)
        {
            Name = _name;
            ParentStreamMappingGroup = _parentStreamMappingGroup;
            EventCriteria = _eventCriteria;
            RestEndpoint = _restEndpoint;
        }

        public static string CreateName(StreamMappingGroup _parentStreamMappingGroup, RestEndpoint _restEndpoint)
        {
            // The parent group's InputClientDevice and InputClientStream and the endpoint's
            // RestMapTemplate must all be set.
            string _tempName = $"{_parentStreamMappingGroup.InputClientDevice.GetNameWithCategory()} [{_parentStreamMappingGroup.InputClientStream.Name}] -> {_restEndpoint.RestMapTemplate.Description} [{_restEndpoint.Name}]";
            int _uniquifier = 0;

            while (_parentStreamMappingGroup.Mappings.ContainsKey(_tempName))
            {
                _uniquifier++;
                // Suffixes stack: with "N" and "N (1)" taken, the result is "N (1) (2)".
                _tempName = $"{_tempName} ({_uniquifier})";
            }

            return _tempName;
        }

        /// <summary>
        /// Hash over the name alone, as mappings that match on Name and Type are equal. A null
        /// name adds 0, and unchecked lets the multiply wrap instead of throwing on overflow.
        /// </summary>
        public override int GetCustomHashCode()
        {
            unchecked
            {
                int _result = 37;
                _result = (_result * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                return _result;
            }
        }
    }
}
