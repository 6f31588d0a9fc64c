/*
 * Links a client device stream in a snapshot to a REST endpoint. The constructor stores the
 * arguments and draws a new DataQueueId for each instance. CreateName shows the client device and
 * stream, then the endpoint's template description and name, and appends counters until the parent
 * snapshot's Mappings has no such key.
 */
using System;
using rIoTShared.RestApi;
using Svg;

namespace rIoTShared.SnapshotGroups
{
    [Serializable]
    public class SnapshotRestEndpointMapping : SnapshotMappingBase
    {
        public override MappingType Type { get; } = MappingType.RestEndpoint;
        public override string Name { get; set; }
        public override Snapshot ParentSnapshot { get; set; }
        public override Device InputClientDevice { get; set; }
        public override DeviceStream InputClientStream { get; set; }
        public RestEndpoint RestEndpoint { get; set; }

        public override Guid DataQueueId { get; set; }

        public SnapshotRestEndpointMapping(string _name, Snapshot _parentSnapshot, Device _inputClientDevice, DeviceStream _inputClientStream, RestEndpoint _restEndpoint)
        {
            Name = _name;
            ParentSnapshot = _parentSnapshot;
            InputClientDevice = _inputClientDevice;
            InputClientStream = _inputClientStream;
            RestEndpoint = _restEndpoint;

            // The id does not come from the name, so renaming a mapping keeps its queue id.
            DataQueueId = Guid.NewGuid();
        }

        public static string CreateName(Snapshot _parentSnapshot, Device _clientDevice, DeviceStream _clientStream, RestEndpoint _restEndpoint)
        {
            // Needs the endpoint's RestMapTemplate set; for a Power BI endpoint named "Plant1",
            // the name ends in "-> Power BI [Plant1]".
            string _tempName = $"{_clientDevice.GetNameWithCategory()} [{_clientStream.Name}] -> {_restEndpoint.RestMapTemplate.Description} [{_restEndpoint.Name}]";
            int _uniquifier = 0;

            while (_parentSnapshot.Mappings.ContainsKey(_tempName))
            {
                _uniquifier++;
                // Suffixes stack on the last name tried: with "N" and "N (1)" taken, the result is
                // "N (1) (2)".
                _tempName = $"{_tempName} ({_uniquifier})";
            }

            return _tempName;
        }

        /// <summary>
        /// Hash over the name alone, as mappings that match on Type and Name are equal; a null name
        /// adds 0, and unchecked lets the multiply by 397 wrap.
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
