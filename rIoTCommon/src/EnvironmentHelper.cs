/*
 * Two static lookup tables relate environments to hardware types in both directions. One lists the
 * hardware each environment supports, and the other gives the environment of each hardware type.
 * Each map has every declared enum member as a key, so the not-found branches are reached only by
 * cast values outside those enums.
 */
using System.Collections.Generic;

namespace rIoTCommon {

    public static class EnvironmentTypeHelper {

        /// <summary>
        /// Not a full mirror of the reverse map: HardwareType.Unassigned maps to
        /// EnvironmentType.Unassigned there, yet the Unassigned list here is empty.
        /// </summary>
        private static Dictionary<EnvironmentType, List<HardwareType>> environmentToSupportedHardwareTypes = new Dictionary<EnvironmentType, List<HardwareType>>() {
            {EnvironmentType.Linux, new List<HardwareType>{
                HardwareType.NPEX500,
                HardwareType.POC200Series,
                HardwareType.RaspberryPi,
                HardwareType.Ubuntu32Bit,
                HardwareType.Ubuntu64Bit
            }},
            { EnvironmentType.Android, new List<HardwareType>()},
            { EnvironmentType.Unassigned, new List<HardwareType>()},
            {EnvironmentType.Windows, new List<HardwareType>{
                HardwareType.Windows
            }}
        };

        public static List<HardwareType> GetEnvironmentSupportedHardwareTypes(EnvironmentType _environmentType) {
            if ( !environmentToSupportedHardwareTypes.ContainsKey(_environmentType) ) {
                // Gives a fresh empty list for unknown values, e.g. (EnvironmentType)99.
                return new List<HardwareType>();
            }

            // Returns the stored list itself, so a caller who adds to or removes from it changes
            // what every later call sees.
            return environmentToSupportedHardwareTypes[_environmentType];
        }
    }
    public static class HardwareTypeHelper {
        private static Dictionary<HardwareType, EnvironmentType> hardwareToEnvironmentType = new Dictionary<HardwareType, EnvironmentType>(){
            {  HardwareType.NPEX500, EnvironmentType.Linux},
            {  HardwareType.POC200Series, EnvironmentType.Linux},
            {  HardwareType.RaspberryPi, EnvironmentType.Linux},
            {  HardwareType.Unassigned, EnvironmentType.Unassigned},
            {  HardwareType.Ubuntu32Bit, EnvironmentType.Linux},
            {  HardwareType.Ubuntu64Bit, EnvironmentType.Linux},
            {  HardwareType.Windows, EnvironmentType.Windows},
        };

        public static EnvironmentType GetHardwareEnvironmentType(HardwareType _hardwareType) {
            if ( !hardwareToEnvironmentType.ContainsKey(_hardwareType) ) {
                // Unknown hardware falls back to Unassigned rather than throwing.
                return EnvironmentType.Unassigned;
            }

            return hardwareToEnvironmentType[_hardwareType];
        }
    }
}
