/*
 * Holds a client-or-server flag for a UI node and picks the display label from that flag in the
 * constructor. Equality, == and GetHashCode depend on the flag alone, so any two instances built
 * with the same flag are equal and hash alike, whatever their label says.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class DeviceSubTypeWrapper : IEquatable<DeviceSubTypeWrapper>
    {
        /// <summary>
        /// Static, so every instance shares one node name, and it takes no part in equality or
        /// hashing.
        /// </summary>
        public static string UiNodeName = "devicesubtype";
        public bool IsClient;
        public string UiNodeText = "Devices: Clients";

        public DeviceSubTypeWrapper(bool _isClient)
        {
            IsClient = _isClient;
            // Both branches assign, so the field initializer's text is always replaced during
            // construction.
            if (IsClient)
            {
                UiNodeText = "Devices: Clients";
            }
            else
            {
                UiNodeText = "Devices: Servers";
            }
        }
        public bool Equals(DeviceSubTypeWrapper other)
        {
            if (this == null || other == null)
            {
                return false;
            }
            return IsClient == other.IsClient;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DeviceSubTypeWrapper);
        }

        public override int GetHashCode()
        {
            // 37 * 397 is 14689, and a bool hashes to 1 for true and 0 for false. XORing these
            // gives 14688 for clients and 14689 for servers.
            return unchecked(((37 * 397)
                        ^ IsClient.GetHashCode()));
        }

        public static bool operator ==(DeviceSubTypeWrapper a, DeviceSubTypeWrapper b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.IsClient == b.IsClient;
        }

        public static bool operator !=(DeviceSubTypeWrapper a, DeviceSubTypeWrapper b)
        {
            return !(a == b);
        }
    }
}
