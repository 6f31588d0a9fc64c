/*
 * Copies a RestEndpoint's name, URL, API key, local-time flag, tags and map template. The tags are
 * re-keyed into a SortedDictionary so they enumerate in key order. As a result, two endpoints with
 * the same tags added in a different order produce matching copies.
 */
using System;
using System.Collections.Generic;
using rIoTShared.RestApi;

namespace rIoTShared.JsonClassObjects.ConfigEqualityObjects
{
    [Serializable]
    public class RestEndpointEqualityObject
    {

        #region Structures

        public string Name { get; set; }
        public string EndpointUrl { get; set; }
        public string EndpointApiKey { get; set; }
        public bool UseLocalTime { get; set; }
        public SortedDictionary<string, string> SortedTags { get; set; }
        public RestMapTemplateBase RestMapTemplate { get; set; }

        #endregion

        #region Methods

        public RestEndpointEqualityObject(RestEndpoint _restEndpoint)
        {
            this.Name = _restEndpoint.Name;
            this.EndpointUrl = _restEndpoint.EndpointUrl;
            this.EndpointApiKey = _restEndpoint.EndpointApiKey;
            this.UseLocalTime = _restEndpoint.UseLocalTime;

            this.SortedTags = new SortedDictionary<string, string>();
            // A repeated or null tag key makes Add throw, which aborts construction.
            foreach(KeyValuePair<string, string> kvp in _restEndpoint.Tags)
            {
                this.SortedTags.Add(kvp.Key, kvp.Value);
            }

            // The template is assigned directly, without sorting or wrapping.
            this.RestMapTemplate = _restEndpoint.RestMapTemplate;
        }

        #endregion
    }
}
