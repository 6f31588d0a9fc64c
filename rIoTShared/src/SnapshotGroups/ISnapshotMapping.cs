/*
 * Declares an equatable mapping that links a parent snapshot to an input client device and device
 * stream, plus a three-value snapshot window type.
 */
using System;

namespace rIoTShared.SnapshotGroups {
    public interface ISnapshotMapping : IEquatable<ISnapshotMapping> {
        /// <summary>
        /// Read-only, unlike the settable members below.
        /// </summary>
        MappingType Type { get; }

        String Name {
            get;
            set;
        }

        Snapshot ParentSnapshot {
            get;
            set;
        }

        Device InputClientDevice {
            get;
            set;
        }

        DeviceStream InputClientStream {
            get;
            set;
        }
    }

    [Serializable]
    public enum SnapshotWindowType {
        Before,
        At,
        After
    }
}
