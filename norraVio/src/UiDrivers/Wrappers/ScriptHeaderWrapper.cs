/*
 * Represents a fixed header node with a name and label set by field initializers. Equals, == and
 * GetHashCode all use both strings, so default instances are interchangeable as dictionary keys or
 * set members.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class ScriptHeaderWrapper : IEquatable<ScriptHeaderWrapper>
    {
        public string UiNodeName = "scripts";
        public string UiNodeText = "Scripts";
        public bool Equals(ScriptHeaderWrapper other)
        {
            // Via the overloaded ==, this condition holds only when other is null, so Equals(null)
            // returns false.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ScriptHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Computes ((14689 ^ name hash) * 397) ^ text hash, and unchecked allows wrap-around
            // on overflow.
            return unchecked(((37 * 397)
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }

        public static bool operator ==(ScriptHeaderWrapper a, ScriptHeaderWrapper b)
        {
            // The object casts make this a reference check, so identical or both-null operands
            // return true without recursion.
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

        public static bool operator !=(ScriptHeaderWrapper a, ScriptHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
