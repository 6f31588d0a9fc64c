using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rIoTCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;

namespace rIoTShared.DataQuerySources.GePredix {
  public partial class GePredixDataSource : IDataQuerySource {
   
    /// <summary>
    /// Never throws; failures come back as Success false with an ErrorMessage.
    /// </summary>
    public async Task<StreamDataList> QueryHistoricTagValues(
      DeviceStream _stream,
      DateTime _startTime, DateTime _endTime) {

      StreamDataList returnValues = new StreamDataList();
      Device device = _stream.ParentDevice;

      try {
        HttpClient httpClient;
        if (!predixDeviceToHttpClient.ContainsKey(device) || DateTime.Now > uaaBearerTokenExpirationTime ||
          predixDeviceToHttpClient[device].DefaultRequestHeaders.Authorization.Parameter != uaaBearerToken) {
          if (!CreateTimeSeriesHttpClient(device, out httpClient, out string errorMessage)) {
            returnValues.ErrorMessage = "There was an issue creating the time series " +
              "HTTP client for the GE Predix device named " + device.Name + ": " +
              errorMessage;
            returnValues.Success = false;
            return returnValues;
          }

          predixDeviceToHttpClient[device] = httpClient;
        }
        // Read back from the map rather than using the local client, so the client stored for the
        // device is the one used if another call stored one since.
        httpClient = predixDeviceToHttpClient[device];

        // Construct the Histroric Data Points POST request.
        dynamic requestBody = new JObject();
        // DateTimeOffset(DateTime) reads an Unspecified or Local kind as local time, so the
        // caller's DateTime kind decides the epoch milliseconds sent.
        requestBody["start"] = new DateTimeOffset(_startTime).ToUnixTimeMilliseconds();
        requestBody["end"] = new DateTimeOffset(_endTime).ToUnixTimeMilliseconds();
        dynamic tag = new JObject();
        tag["name"] = _stream.Name;
        tag["order"] = "desc";
        // With descending order and a limit of 1000, a period holding more points returns only the
        // newest 1000.
        tag["limit"] = 1000;
        requestBody["tags"] = new JArray(tag);

        // Submit the request.
        var response = await httpClient.GetAsync("/v1/datapoints?query=" +
          JsonConvert.SerializeObject(requestBody));
        var jsonResult = await response.Content.ReadAsStringAsync();

        if (!response.IsSuccessStatusCode) {
          returnValues.ErrorMessage = "Error getting historic tag values for " +
            "device named " + device.Name + " from the GE Predix server: " + jsonResult;
          returnValues.Success = false;
          return returnValues;
        }

        // Process the response, which should be a list of tags. Just support
        // the first tag that comes back.
        dynamic jsonResultObject = JsonConvert.DeserializeObject<dynamic>(jsonResult);
        dynamic tagResult = jsonResultObject["tags"];
        foreach (dynamic resultTag in tagResult) {
          dynamic name = resultTag["name"].ToString();
          dynamic values = resultTag["results"];
          if (values.Count > 0) {
            dynamic timesAndValues = values[0]["values"];
            foreach (var timeAndValue in timesAndValues) {
              long time = -1;
              double doubleVal = double.MinValue;
              // Pairs with fewer than two entries or a non-numeric time or value are skipped
              // silently, not treated as an error.
              if (timeAndValue.Count > 1 &&
                Int64.TryParse(timeAndValue[0].ToString(), out time) &&
                Double.TryParse(timeAndValue[1].ToString(), out doubleVal)) {
                returnValues.DataList.Add(new StreamData(
                  DateTimeOffset.FromUnixTimeMilliseconds(time).UtcDateTime,
                  doubleVal, Quality.Ok));
              }
            }
            // Returns after the first tag that has any results, even if none of its pairs parsed,
            // and reports Success.
            returnValues.Success = true;
            return returnValues;
          }
        }

        // Fail if the tagResult is empty.
        returnValues.Success = false;
        return returnValues;
      }
      catch (Exception ex) {
        returnValues.ErrorMessage = "Error getting the historic period's tag values " +
          "for device named " + device.Name + " from the GE Predix server: " +
          ex.ToString();
        returnValues.Success = false;
        return returnValues;
      }
    } // StreamDataList QueryHistoricTagValues(...).
  } // DataQuerySource.
} // Namespace.
