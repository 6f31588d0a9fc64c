/*
 * Links one Modbus RTU input, identified by its type and index on a client, to a device stream,
 * and labels the link with a name built from those parts. Equality, hashing and the == operator
 * all compare the name, the client by reference, the input type and index, and the stream's device
 * and stream names.
 */
using rIoTCommon.Enums;
using System;

namespace rIoTShared.ModbusRtu
{
    [Serializable]
    public class ModbusRtuClientMapping : IEquatable<ModbusRtuClientMapping>
    {
        public string Name { get; set; }
        public ModbusRtuClient Client { get; set; }
        public ModbusInputType InputType { get; set; }
        public int InputIndex { get; set; }
        public DeviceStream ClientStream { get; set; }

        /// <summary>
        /// Leaves every property unset, so CreateMappingName throws until ClientStream and its
        /// ParentDevice are assigned.
        /// </summary>
        public ModbusRtuClientMapping()
        {

        }

        public ModbusRtuClientMapping(ModbusRtuClient _client, ModbusInputType _inputType, int _inputIndex, DeviceStream _clientStream)
        {
            Client = _client;
            InputType = _inputType;
            InputIndex = _inputIndex;
            ClientStream = _clientStream;
            // Must run after the assignments above, because the name is read from InputType,
            // InputIndex and ClientStream.
            Name = CreateMappingName();
        }

        public string CreateMappingName()
        {
            // For input index 5 this gives "<InputType> [5] -> <device name with category>
            // [<stream name>]".
            return string.Format("{0} [{1}] -> {2} [{3}]", InputType, InputIndex, ClientStream.ParentDevice.GetNameWithCategory(), ClientStream.Name);
        }
        public bool Equals(ModbusRtuClientMapping other)
        {
            if (ReferenceEquals(this, null)) return false;
            if (ReferenceEquals(other, null)) return false;
            return Name == other.Name &&
                ReferenceEquals(Client, other.Client) &&
                InputType == other.InputType &&
                InputIndex == other.InputIndex &&
                ClientStream.ParentDevice.Name == other.ClientStream.ParentDevice.Name &&
                ClientStream.Name == other.ClientStream.Name;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a ModbusRtuClientMapping becomes null here, so the result is
            // false.
            return Equals(obj as ModbusRtuClientMapping);
        }

        public override int GetHashCode()
        {
            // Starting from 37 * 397, each part is XORed in and the total is multiplied by 397
            // before the next part; null parts add 0.
            return ((((((((37 * 397) ^ (Name != null ? Name.GetHashCode() : 0)) * 397) ^ (Client != null ? Client.GetHashCode() : 0)) * 397) ^
                InputType.GetHashCode()) * 397 ^ InputIndex.GetHashCode()) * 397 ^ (ClientStream != null && ClientStream.ParentDevice != null ? ClientStream.ParentDevice.GetNameWithCategory().GetHashCode() : 0)) * 397 ^ (ClientStream != null ? ClientStream.Name.GetHashCode() : 0);
        }

        public static bool operator ==(ModbusRtuClientMapping a, ModbusRtuClientMapping b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Name == b.Name && ReferenceEquals(a.Client, b.Client) &&
                a.InputType == b.InputType && a.InputIndex == b.InputIndex &&
                a.ClientStream.ParentDevice.GetNameWithCategory() == b.ClientStream.ParentDevice.GetNameWithCategory() && a.ClientStream.Name == b.ClientStream.Name;
        }

        public static bool operator !=(ModbusRtuClientMapping a, ModbusRtuClientMapping b)
        {
            // Returns the negation of ==, so two null mappings are not unequal.
            return !(a == b);
        }
    }
}
