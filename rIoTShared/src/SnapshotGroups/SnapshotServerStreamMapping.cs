/*
 * Links a client device stream in a snapshot to a server device stream. The constructor stores
 * both sides and draws a new DataQueueId. CreateName shows the client device and stream, then the
 * server device and stream, and appends counters until the parent snapshot's Mappings has no such
 * key.
 */
using System;
using Svg;

namespace rIoTShared.SnapshotGroups
{
    [Serializable]
    public class SnapshotServerStreamMapping : SnapshotMappingBase
    {
        /// <summary>
        /// With no initializer and no setter, Type stays default(MappingType), the value zero.
        /// </summary>
        public override MappingType Type { get; }
        public override string Name { get; set; }
        public override Snapshot ParentSnapshot { get; set; }
        public override Device InputClientDevice { get; set; }
        public override DeviceStream InputClientStream { get; set; }
        public Device ServerDevice { get; set; }
        public DeviceStream ServerStream { get; set; }

        public override Guid DataQueueId { get; set; }

        public SnapshotServerStreamMapping(string _name, Snapshot _parentSnapshot, Device _inputClientDevice, DeviceStream _inputClientStream, Device _serverDevice, DeviceStream _serverStream)
        {
            Name = _name;
            ParentSnapshot = _parentSnapshot;
            InputClientDevice = _inputClientDevice;
            InputClientStream = _inputClientStream;
            ServerDevice = _serverDevice;
            ServerStream = _serverStream;

            DataQueueId = Guid.NewGuid();
        }

        public static string CreateName(Snapshot _parentSnapshot, Device _clientDevice, DeviceStream _clientStream, Device _serverDevice, DeviceStream _serverStream)
        {
            // The snapshot and all four device and stream arguments must be non-null; a null
            // stream Name just leaves its brackets empty.
            string _tempName = $"{_clientDevice.GetNameWithCategory()} [{_clientStream.Name}] -> {_serverDevice.GetNameWithCategory()} [{_serverStream.Name}]";
            int _uniquifier = 0;

            while (_parentSnapshot.Mappings.ContainsKey(_tempName))
            {
                _uniquifier++;
                // Suffixes stack: with "N" and "N (1)" taken, the result is "N (1) (2)".
                _tempName = $"{_tempName} ({_uniquifier})";
            }

            return _tempName;
        }

        /// <summary>
        /// Hash over the name alone, as mappings that match on Type and Name are equal. A null name
        /// adds 0, and wrapping is allowed under unchecked.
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
