/*
 * Links a stream mapping group's input stream to a server device stream and holds an event
 * criteria object. The constructor only stores its arguments. CreateName reads the input device
 * and stream from the parent group, adds the server device and stream, and appends counters until
 * the group's Mappings has no such key.
 */
using System;
using rIoTShared.EventCriteria;

namespace rIoTShared.StreamMappingGroups
{
    [Serializable]
    public class ServerStreamMapping : StreamMappingBase
    {
        /// <summary>
        /// With no initializer and no setter, Type stays default(MappingType), the value zero.
        /// </summary>
        public override MappingType Type { get; }
        public override string Name { get; set; }
        public override StreamMappingGroup ParentStreamMappingGroup { get; set; }
        public override EventCriteriaBase EventCriteria { get; set; }
        public Device ServerDevice { get; set; }
        public DeviceStream ServerStream { get; set; }

        public ServerStreamMapping(string _name, StreamMappingGroup _parentStreamMappingGroup, EventCriteriaBase _eventCriteria, Device _serverDevice, DeviceStream _serverStream)
        {
            Name = _name;
            ParentStreamMappingGroup = _parentStreamMappingGroup;
            EventCriteria = _eventCriteria;
            ServerDevice = _serverDevice;
            ServerStream = _serverStream;
        }

        public static string CreateName(StreamMappingGroup _parentStreamMappingGroup, Device _serverDevice, DeviceStream _serverStream)
        {
            // Needs the parent group's input device and stream, and both server arguments, to be
            // non-null.
            string _tempName = $"{_parentStreamMappingGroup.InputClientDevice.GetNameWithCategory()} [{_parentStreamMappingGroup.InputClientStream.Name}] -> {_serverDevice.GetNameWithCategory()} [{_serverStream.Name}]";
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
        /// Hash over the name alone, as mappings that match on Name and Type are equal; a null name
        /// adds 0, and the multiply may wrap because of unchecked.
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
