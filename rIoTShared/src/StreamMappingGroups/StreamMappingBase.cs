/*
 * Defines equality for stream mappings by Name and Type alone, and leaves hashing to each subclass
 * through GetCustomHashCode. Equals(object) casts to IStreamMapping, so a mapping compares against
 * any implementation of that interface, while the == and != operators run the same Name and Type
 * test on StreamMappingBase references.
 */
#region USING_DIRECTIVES

using Newtonsoft.Json;
using rIoTShared.EventCriteria;
using System;

#endregion

namespace rIoTShared.StreamMappingGroups
{
    [Serializable]
    public abstract class StreamMappingBase : IStreamMapping, IEquatable<IStreamMapping>
    {

        #region OVERRIDE PROPERTIES

        public abstract MappingType Type { get; }

        public abstract string Name { get; set; }

        public abstract StreamMappingGroup ParentStreamMappingGroup { get; set; }

        public abstract EventCriteriaBase EventCriteria { get; set; }

        #endregion OVERRIDE PROPERTIES

        #region CONSTRUCTORS

        public StreamMappingBase()
        {
        }

        #endregion CONSTRUCTORS

        #region EQUALITY MEMBERS

        public bool Equals(IStreamMapping other)
        {
            if (this == null || other == null)
                return false;

            return Name == other.Name && Type == other.Type;
        }

        public override bool Equals(object obj)
        {
            // An object that is not an IStreamMapping becomes null through the as cast, so the
            // result is false.
            return Equals(obj as IStreamMapping);
        }

        public override int GetHashCode()
        {
            return GetCustomHashCode();
        }

        /// <summary>
        /// Hashed collections need this to give equal values for mappings that match on Name and
        /// Type.
        /// </summary>
        public abstract int GetCustomHashCode();

        public static bool operator ==(StreamMappingBase a, StreamMappingBase b)
        {
            if (ReferenceEquals(a, b))
                return true;

            // The casts to object keep these null checks from calling this operator again.
            if ((object)a == null || (object)b == null)
                return false;

            return (a.Name == b.Name && a.Type == b.Type);
        }

        public static bool operator !=(StreamMappingBase a, StreamMappingBase b)
        {
            return !(a == b);
        }

        #endregion EQUALITY MEMBERS

    }
}
