#region USING_DIRECTIVES

using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

#endregion

namespace rIoTShared.Simulation
{
    /// <summary>
    /// WHAT:
    /// This object can simulation a single measurement stream like temperature or pressure.
    /// <para>WHY:</para>
    /// It will generate realistic data based on the type of stream it is.
    /// <para>HOW:</para>
    /// Use this class when a Node "pretends" to read a sensor. For each
    /// sensor that is defined, it can create a SimStreamAttributes object to simulate it.
    /// </summary>
    [Serializable]
    public class SimStreamAttributes : IEquatable<SimStreamAttributes>
    {
        #region PROPERTIES

        /// <summary>
        /// This holds the the Name of the resource that is being simulated.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This holds an enumeration that controls how the data will be simulated.
        /// </summary>
        public SimType SimType { get; set; }

        /// <summary>
        /// This converts the SimType to a string.
        /// </summary>
        [JsonIgnore]
        public string SimTypeString => Enum.GetName(typeof(SimType), SimType);

        /// <summary>
        /// This holds the low limit of the simulated value.
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// This holds the high limit of the simulated value.
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// This holds time between readings of the simulated value.
        /// </summary>
        public int IntervalMs { get; set; }

        #endregion Properties

        #region STREAM COMMON PROPERTIES

        /// <summary>
        /// Use this seed to initialize Random when it is created. Helps scientific repeatability.
        /// </summary>
        public int InitialSeed { get; set; }

        #endregion STREAM COMMON PROPERTIES

        #region NON-STREAM PROPERTIES

        /// <summary>
        /// This holds a pointer to the object that will simulate this stream.
        /// </summary>
        [IgnoreDataMember]
        public ISimStream SimStream { get; set; }

        #endregion NON-STREAM PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// This constructor creates a new SimStreamAttributes to define one Stream/sensor.
        /// </summary>
        /// <param name="_name">The Name of the resource that is being simulated.</param>
        /// <param name="_simType">Enumeration that controls how the data will be simulated.</param>
        /// <param name="_minValue">Low limit of the simulated value.</param>
        /// <param name="_maxValue">High limit of the simulated value.</param>
        /// <param name="_intervalMs">Time between readings of the simulated value.</param>
        public SimStreamAttributes(string _name, SimType _simType, int _minValue, int _maxValue, int _intervalMs)
        {
            Name = _name;
            SimType = _simType;
            MinValue = _minValue;
            MaxValue = _maxValue;
            IntervalMs = _intervalMs;

            // Each instance draws its own seed, so two streams built with identical settings
            // produce different random sequences unless InitialSeed is overwritten afterwards.
            InitialSeed = Guid.NewGuid().GetHashCode();
            SimStream = null;
        }

        #endregion CONSTRUCTORS

        #region EQUALITY MEMBERS

        /// <summary>
        /// Equality covers only the five configuration values. InitialSeed and SimStream are left
        /// out, so streams that differ only in seed or attached simulator compare equal.
        /// </summary>
        public bool Equals(SimStreamAttributes other)
        {
            // This null test goes through the overloaded operator below, which returns false for a
            // null argument without recursing.
            if (this == null || other == null)
                return false;

            return (Name == other.Name &&
                    SimType == other.SimType &&
                    MinValue == other.MinValue &&
                    MaxValue == other.MaxValue &&
                    IntervalMs == other.IntervalMs);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a SimStreamAttributes becomes null here and so compares
            // unequal.
            return Equals(obj as SimStreamAttributes);
        }

        /// <summary>
        /// Hashes the same five fields that Equals compares, so equal instances get equal codes. A
        /// null Name counts as 0, and both methods must change together. The unchecked covers only
        /// the constant; the later products wrap under the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((unchecked(37 * 397) ^ (Name != null ? Name.GetHashCode() : 0)) * 397 ^
                      SimType.GetHashCode()) * 397 ^ MinValue.GetHashCode()) * 397 ^ MaxValue.GetHashCode()) * 397 ^
                   IntervalMs.GetHashCode();
        }

        /// <summary>
        /// Repeats the field list of Equals; the two must stay in step.
        /// </summary>
        public static bool operator ==(SimStreamAttributes a, SimStreamAttributes b)
        {
            if (ReferenceEquals(a, b))
                return true;

            // Casting to object keeps these null checks from calling this operator again.
            if ((object) a == null || (object) b == null)
                return false;

            return (a.Name == b.Name && a.SimType == b.SimType && a.MinValue == b.MinValue &&
                    a.MaxValue == b.MaxValue && a.IntervalMs == b.IntervalMs);
        }

        public static bool operator !=(SimStreamAttributes a, SimStreamAttributes b)
        {
            return !(a == b);
        }

        #endregion EQUALITY MEMBERS
    }
}
