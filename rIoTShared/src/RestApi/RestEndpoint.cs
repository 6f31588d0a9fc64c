/*
 * Holds one REST target: a name, URL, API key, a local-or-UTC time choice, tags and the map
 * template that shapes its data. UseUtcTime is derived from UseLocalTime, so only one flag is
 * stored.
 */
using System;
using System.Collections.Concurrent;
using rIoTShared.RestApi;

namespace rIoTShared.RestApi
{
    [Serializable]
    public class RestEndpoint
    {
        public string Name { get; set; }
        public string EndpointUrl { get; set; }
        public string EndpointApiKey { get; set; }
        public bool UseLocalTime { get; set; }
        public bool UseUtcTime => !UseLocalTime;

        public ConcurrentDictionary<string, string> Tags { get; set; }
        
        /// <summary>
        /// Serializers that honor the ShouldSerialize naming pattern write Tags only when the
        /// global config flag is set.
        /// </summary>
        public bool ShouldSerializeTags()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        public RestMapTemplateBase RestMapTemplate { get; set; }

        public RestEndpoint(string _name, string _endpointUrl, string _endpointApiKey, bool _useLocalTime, ConcurrentDictionary<string, string> _tags, RestMapTemplateBase _restMapTemplate)
        {
            Name = _name;
            EndpointUrl = _endpointUrl;
            EndpointApiKey = _endpointApiKey;
            UseLocalTime = _useLocalTime;
            Tags = _tags;
            RestMapTemplate = _restMapTemplate;
        }

        /// <summary>
        /// With the Power BI template and Name "Plant1" this gives "Power BI - Plant1";
        /// RestMapTemplate must be set.
        /// </summary>
        public string GetNameWithTemplate()
        {
            return RestMapTemplate.Description + " - " + Name;
        }
    }
}
