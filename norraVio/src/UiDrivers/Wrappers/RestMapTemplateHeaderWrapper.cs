/*
 * Represents a fixed header node whose name and label are set by field initializers. Equals, ==
 * and GetHashCode all read both strings, so every default instance is equal to every other and
 * shares one hash.
 */
using System;

namespace norraVio.UiDrivers.Wrappers
{
    public class  RestMapTemplateHeaderWrapper : IEquatable<RestMapTemplateHeaderWrapper>
    {
        public string UiNodeName = "restmaptemplates";
        public string UiNodeText = "User Defined REST Endpoints";

        public bool Equals(RestMapTemplateHeaderWrapper other)
        {
            // The overloaded == makes this true only for a null other, so Equals(null) returns
            // false.
            if (this == null || other == null)
            {
                return false;
            }
            return UiNodeName == other.UiNodeName && UiNodeText == other.UiNodeText;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RestMapTemplateHeaderWrapper);
        }

        public override int GetHashCode()
        {
            // Computes (14689 ^ name hash) * 397 ^ text hash. Multiplication binds tighter than
            // XOR, and unchecked lets the product wrap on overflow.
            return unchecked(((37 * 397) 
            ^ UiNodeName.GetHashCode()) * 397
            ^ UiNodeText.GetHashCode());
        }


        public static bool operator ==(RestMapTemplateHeaderWrapper a, RestMapTemplateHeaderWrapper b)
        {
            // Casting to object compares references, which avoids recursing into this operator and
            // handles two nulls as equal.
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

        public static bool operator !=(RestMapTemplateHeaderWrapper a, RestMapTemplateHeaderWrapper b)
        {
            return !(a == b);
        }
    }
}
