using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared;
using rIoTUi;
using rIoTUi.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

namespace norraVio.ServerInterfaces
{
    [Serializable]
    public class GePredixInterface
    {
        public static GePredixInterface GRef { get; internal set; }
        public string ApiKey { get; internal set; } = null;
        // Command that downloads and runs the GE Predix local setup script to install the tooling needed to interface with the server
        string loadGePredixConfigCommand = "/C @powershell -Command \"(new-object net.webclient).DownloadFile('https://raw.githubusercontent.com/PredixDev/localsetup/master/setup-windows.bat', '%TEMP%\\setup-windows.bat')\" && \"%TEMP%\\setup-windows.bat\" /git /c";
        /// <summary>
        /// Constructor (PredixInterface class)
        /// </summary>
        public GePredixInterface(string _apiKey)
        { GRef = this; ApiKey = _apiKey; }
        /// <summary>
        /// Initiates a connection to the server
        /// </summary>
        public bool StartClient()
        {
            try
            {   // Run the GE Predix local setup script
                using (Process prLoadPredix = new Process())
                {   // Hide the window as it is GE Predix Terminal operations
                    ProcessStartInfo psiPredix = new ProcessStartInfo() { WindowStyle = ProcessWindowStyle.Hidden, FileName = "cmd.exe", Arguments = loadGePredixConfigCommand };
                    // Start the setup process
                    prLoadPredix.StartInfo = psiPredix; prLoadPredix.Start();
                    // Wait for the setup to complete before using the CLI
                    prLoadPredix.WaitForExit();
                }
                // Create a new PowerShell runspace
                using (Runspace rsPowerShell = RunspaceFactory.CreateRunspace())
                {   // Open the window session
                    rsPowerShell.Open();
                    // Setup the CLI path
                    rsPowerShell.SessionStateProxy.Path.SetLocation("C:\\ProgramData\\chocolatey\\lib\\cloudfoundry-cli\\tools\\");
                    // Create a new PowerShell script instance
                    PowerShell psPowerShell = PowerShell.Create();
                    // Set the created runspace
                    psPowerShell.Runspace = rsPowerShell;
                    // Invoke the 'cf' command to interact with Predix cloud foundry
                    psPowerShell.AddCommand("cf");
                    // Setup the login account and password parameters
                    string[] credentials = ApiKey.Split(',');
                    if (credentials.Length < 2) return false;
                    psPowerShell.AddParameters(new List<string> { "auth", credentials[0], credentials[1] });
                    // Invoke the command
                    System.Collections.ObjectModel.Collection<PSObject> vResults = psPowerShell.Invoke("Set-ExecutionPolicy Unrestricted -Scope Process");
                    // And search for 'OK' on any of the results lines
                    bool bOk = false; foreach (PSObject o in vResults) if (o.BaseObject.ToString() == "OK") { bOk = true; break; }
                    return bOk;
                }
            }
            catch
            { return false; }
        }
        /// <summary>
        /// Sets the API key in the configuration array ServerDeviceProperties
        /// </summary>
        public void SetApiKey(string _apiKey) { ApiKey = _apiKey; rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.GePredix].ApiKey = _apiKey; }
        /// <summary>
        /// Gets the UAA access token that is required for all interaction with server.
        /// </summary>
        private bool GetUaaToken(string _uaaUri, string _clientId, string _clientSecret, out string _uaaToken, out string _errorMessage)
        {
            _uaaToken = null;
            _errorMessage = null;
            // Create an HTTP client for contacting the UAA server which issues access tokens
            try
            {   // The base address must not contain the token endpoint
                _uaaUri = _uaaUri.Replace("/oauth/token", string.Empty);
                string userPass = _clientId + ":" + _clientSecret;
                // Provide the basic authentication client ID and client secret
                string base64ClientCred = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(userPass));
                // Pass in the client ID credential
                string sPostContents = "client_id=" + _clientId + "&grant_type=client_credentials";
                using (HttpClient httpClient = new HttpClient())
                {   // Set the base address to the UAA URI
                    httpClient.BaseAddress = new Uri(_uaaUri);
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + base64ClientCred);
                    // Make a post request to the token endpoint
                    HttpResponseMessage apiResponse = httpClient.PostAsync("/oauth/token",
                        new StringContent(sPostContents, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                    // Check if the request was successful and deserialize the response message with its JSON response fields
                    if (apiResponse.IsSuccessStatusCode)
                    {   // And parse the token within the JSON file response
                        string sJsonPayload = apiResponse.Content.ReadAsStringAsync().Result;
                        // Try to deserialize the response message
                        try { dynamic dqTokenDesieralize = JsonConvert.DeserializeObject(sJsonPayload); _uaaToken = dqTokenDesieralize.access_token; return true; }
                        catch { _errorMessage = "Could not successfully retrieve the UAA token from the GE Predix server. Ensure you have entered the correct UAA URI and credentials."; return false; }
                    }
                    else
                    {   // Set the error messages from API
                        _errorMessage = apiResponse.Content.ReadAsStringAsync().Result;
                        return false;
                    }
                }
            }
            catch (Exception ex) { _errorMessage = ex.ToString(); return false; }
        }
        public bool GetTags(Device _device, out object[] _streamDetails, out string _errorMessage)
        {   // Initialize the data types and error string
            _streamDetails = null; _errorMessage = null;
            try
            {   // Get the UAA URI, client credentials, ingest URI and zone of the device
                string sUaaUri = null; string sClientId = null; string sClientSecret = null; string sIngestUri = null; string sTimeSeriesZone = null;
                if (!ServerDeviceAttributes.GePredix.GetAttributes(_device, out sUaaUri, out sClientId, out sClientSecret, out sIngestUri, out sTimeSeriesZone))
                { _errorMessage = "Could not retrieve the GE Predix device attributes."; return false; }
                string sTimeSeriesQueryUri = ServerDeviceAttributes.GePredix.ConvertIngestToQueryUri(sIngestUri);
                // Get the access token from the UAA server
                string sUaaToken = null;
                // Get the access token using the UAA credentials
                if (!GetUaaToken(sUaaUri, sClientId, sClientSecret, out sUaaToken, out _errorMessage)) return false;
                // Create the HTTPS client with the tag query URL endpoint and set the authentication bearer token and zone ID
                using (HttpClient httpClient = new HttpClient() { BaseAddress = new Uri(sTimeSeriesQueryUri), DefaultRequestHeaders = { { "Authorization", "Bearer " + sUaaToken }, { "Predix-Zone-Id", sTimeSeriesZone } } })
                {   // Make a GET request to the time series URL tags endpoint to get the list of tags
                    HttpResponseMessage apiResponse = httpClient.GetAsync("/v1/tags").Result;
                    // Get the response from the request which is in JSON object format
                    string sJsonPayload = apiResponse.Content.ReadAsStringAsync().Result;
                    // Check if the request was successful
                    if (apiResponse.IsSuccessStatusCode)
                    {   // Try to parse the response
                        try
                        {   // Will contain the list of tags
                            dynamic dqTagsDesieralize = JsonConvert.DeserializeObject(sJsonPayload);
                            // Create a string list to store the tags
                            List<string> tagNames = new List<string>();
                            foreach (var dqResults in dqTagsDesieralize.results) tagNames.Add(dqResults.ToString());
                            // Request the latest data point values of the tags
                            if (!GetDataPointsLatestValues(_device, sTimeSeriesQueryUri,
                                sTimeSeriesZone, sUaaToken, tagNames.ToArray(),
                                out _errorMessage)) return false;
                            return true;
                        }
                        catch { _errorMessage = "Could not decode tags sent from the GE Predix server."; return false; }
                    }
                    else { _errorMessage = sJsonPayload; return false; }
                }
            }
            catch (Exception ex) { _errorMessage = ex.ToString(); return false; }
        }

        private bool GetDataPointsLatestValues(Device _device, string _timeSeriesQueryUri, string _timeSeriesQueryZoneId,
            string _uaaToken, string[] _tagNames, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.BaseAddress = new Uri(_timeSeriesQueryUri);
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _uaaToken);
                    httpClient.DefaultRequestHeaders.Add("Predix-Zone-Id", _timeSeriesQueryZoneId);
                    // Build the URL string
                    string sTags = "?tags="; foreach (string iTagName in _tagNames) sTags += iTagName + ",";
                    // Remove the last comma in the string
                    sTags = sTags.Substring(0, sTags.Length - 1);
                    // Make a HTTP GET request to the time series query endpoint to get the latest data point values
                    HttpResponseMessage apiResponse = httpClient.GetAsync("/v1/datapoints/latest" + sTags).Result;
                    // Get the response from the request which is in JSON object format
                    string sJsonPayload = apiResponse.Content.ReadAsStringAsync().Result;
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        try
                        {   // Try to desirialize the response
                            dynamic dqDesieralize = JsonConvert.DeserializeObject(sJsonPayload);
                            // Create a string
                            dynamic dqTags = dqDesieralize["tags"];
                            // New tags that are not yet known to the device
                            List<DeviceStream> tags = new List<DeviceStream>();
                            foreach (dynamic tagResult in dqTags)
                            {
                                string sTagName = tagResult["name"].ToString();
                                dynamic dqResults = tagResult["results"];
                                double dVal = -1;
                                foreach (dynamic dqResult in dqResults)
                                {
                                    dynamic dqValues = dqResult["values"];
                                    // Create a double stream data type to represent the tag and latest data point value
                                    StreamData sdPair = null;
                                    if (dqValues.Count > 0 && dqValues[0].Count > 1)
                                        if (double.TryParse(dqValues[0][1].ToString(), out dVal))
                                            sdPair = new StreamData(DateTime.Now, dVal, Quality.Ok, false);
                                    // An existing tag only receives the latest value
                                    if (_device.Streams.ContainsKey(sTagName))
                                    {
                                        if (sdPair != null) _device.EnqueueStreamData(sTagName, sdPair);
                                        break;
                                    }
                                    // Create a stream that will contain this current tag's data
                                    DeviceStream dsTag = new DeviceStream(sTagName, _device, StreamType.Numeric, string.Empty);
                                    // Set the default stream data value and quality
                                    if (sdPair != null) dsTag.LastStreamData = sdPair;
                                    tags.Add(dsTag);
                                    break;
                                }
                            }
                            // Prompt the user to see if they want to add the tags
                            DialogResult dlgAddTags = DialogResult.No;
                            UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => dlgAddTags =
                            MessageBox.Show(ExplorerForm.GRef, "There are " + tags.Count + " tags defined for the device's associated time series on the GE Predix server. Would you like to add them?",
                                    "Add Tags From GE Predix Server?", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                            // Flag them to be added
                            if (dlgAddTags == DialogResult.Yes)
                            {   // Loop and add all the tags
                                foreach (DeviceStream tag in tags)
                                {   // Store it into the device tags collection
                                    _device.Streams[tag.Name] = tag;
                                    // Get the static TreeView helper for devices
                                    ITreeViewDriver<DeviceStream> iDevice =
                                        TypeToDriverHelper.GetTreeViewDriver(typeof(DeviceStream)) as ITreeViewDriver<DeviceStream>;
                                    // Add the new device node in the tree view - it will also expand and display it
                                    iDevice.AddToTreeView(tag);
                                }
                            }
                            return true;
                        }
                        catch { _errorMessage = "Could not retrieve the latest data points for the tags."; return false; }
                    }
                    else { _errorMessage = sJsonPayload; return false; }
                }
            }
            catch (Exception ex) { _errorMessage = ex.ToString(); return false; }
        }
    }
}
