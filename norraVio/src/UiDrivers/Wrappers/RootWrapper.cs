/*
 * Represents the top UI node. Its label is not stored but is rebuilt on every read from the
 * current project's name. Equality, == and hashing combine that label with the fixed node name.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class RootWrapper : IEquatable<RootWrapper>
    {
        public string UiNodeName = "root";

        public string UiNodeText
        {
            get
            {
                // For a project named Demo this yields "norraVio (Demo)". Each read goes through
                // Utility.ProjectConfig.GRef, so equality and hash reflect the name at the moment
                // of the call.
                return string.Format("norraVio ({0})", Utility.ProjectConfig.GRef.Name);
            }
        }

        public bool Equals(RootWrapper other)
        {
            if (this == null || other == null)
            {
                return false;
            }
            // Both sides read the same global name, so two instances differ only if a public node
            // name was reassigned.
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RootWrapper);
        }

        public override int GetHashCode()
        {
            // Mixes the name hash and the freshly built label hash with multiply-by-397 and XOR,
            // starting at 14689.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }
        public static bool operator ==(RootWrapper a, RootWrapper b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.UiNodeName == b.UiNodeName && a.UiNodeText == b.UiNodeText;
        }

        public static bool operator !=(RootWrapper a, RootWrapper b)
        {
            return !(a == b);
        }
    }
}
