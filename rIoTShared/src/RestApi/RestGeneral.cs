/*
 * Resolves the two template names to new REST map template objects and lists them. The name
 * constants equal each template's Description, so passing a template's Description to
 * GetMapTemplate yields a new instance of the same class.
 */
using System.Collections.Generic;

namespace rIoTShared.RestApi
{
    public static class RestGeneral
    {
        public const string c_PowerBi = "Power BI";
        public const string c_Verizon = "Verizon";

        /// <summary>
        /// When a template is added, keep this list, the switch below and GetMapTemplates in step.
        /// </summary>
        public static string[] TemplateList => new[]
        {
            c_PowerBi,
            c_Verizon
        };

        public static RestMapTemplateBase GetMapTemplate(string _mapName)
        {
            // Set the respective template
            RestMapTemplateBase _mapTemplate = null;

            // A null or unknown name matches no case, and null is returned.
            switch (_mapName)
            {
                case c_PowerBi:
                    _mapTemplate = new PowerBiRestMap();
                    break;
                case c_Verizon:
                    _mapTemplate = new VerizonRestMap();
                    break;
            }

            return _mapTemplate;
        }

        public static List<RestMapTemplateBase> GetMapTemplates()
        {
            return new List<RestMapTemplateBase>
            {
                new PowerBiRestMap(),
                new VerizonRestMap()
            };
        } 

        public enum MappingType
        {
            ApiKeyHeader, DeviceName, DeviceCategory, StreamName, DataTimestamp, DataValue, DataQuality
        }
    }
}
