/*
 * Links a client device stream in a snapshot to an email address, along with a description and a
 * custom message. The constructor stores the arguments and draws a new DataQueueId. CreateName
 * builds a display name from the client device, stream, address and description, then appends
 * counters until the parent snapshot's Mappings has no such key; a mapping that is not added to
 * Mappings does not reserve its name.
 */
using System;
using rIoTShared.EventCriteria;
using Svg;

namespace rIoTShared.SnapshotGroups
{
    [Serializable]
    public class SnapshotEmailMapping : SnapshotMappingBase
    {
        public override MappingType Type { get; } = MappingType.Email;
        public override string Name { get; set; }
        public override Snapshot ParentSnapshot { get; set; }
        public override Device InputClientDevice { get; set; }
        public override DeviceStream InputClientStream { get; set; }
        public string EmailAddress { get; set; }
        public string Description { get; set; }
        public string CustomMessage { get; set; }

        public override Guid DataQueueId { get; set; }

        public SnapshotEmailMapping(string _name, Snapshot _parentSnapshot, Device _inputClientDevice, DeviceStream _inputClientStream, string _emailAddress, string _description, string _customMessage)
        {
            Name = _name;
            ParentSnapshot = _parentSnapshot;
            InputClientDevice = _inputClientDevice;
            InputClientStream = _inputClientStream;
            EmailAddress = _emailAddress;
            Description = _description;
            CustomMessage = _customMessage;

            // Fresh for each instance, so two mappings built from the same arguments still get
            // different queue ids.
            DataQueueId = Guid.NewGuid();
        }

        public static string CreateName(Snapshot _parentSnapshot, Device _clientDevice, DeviceStream _clientStream, string _emailAddress, string _description)
        {
            string _tempName = $"{_clientDevice.GetNameWithCategory()} [{_clientStream.Name}] -> {_emailAddress} [{_description}]";
            int _uniquifier = 0;

            while (_parentSnapshot.Mappings.ContainsKey(_tempName))
            {
                _uniquifier++;
                // The counter is appended to the last name tried, so suffixes stack: if "N" and "N
                // (1)" are taken, the result is "N (1) (2)".
                _tempName = $"{_tempName} ({_uniquifier})";
            }

            return _tempName;
        }

        /// <summary>
        /// Hash over the name alone, as mappings that match on Type and Name are equal. A null
        /// name adds 0, and overflow wraps under unchecked.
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
