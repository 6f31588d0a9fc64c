using ATTM2X;
using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared;
using rIoTUi;
using norraVio.UiDrivers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace norraVio.ServerInterfaces {
    /// <summary>
    /// A class to manage the ATT M2X device server communications (REST API).
    /// </summary>
    [Serializable()]
    public class AttM2xInterface {

        #region private members

        /// <summary>
        /// Null until StartClient runs, and replaced on every StartClient call.
        /// </summary>
        private M2XClient m2xClient;
        private static JsonSerializerSettings defaultSettings;

        #endregion private members

        #region public members

        /// <summary>
        /// The argument is the new Connected value. It is raised through the main form, once per
        /// StartClient call.
        /// </summary>
        public event EventHandler<bool> OnConnectionChanged;

        /// <summary>
        /// Gets the reference to this object, as the constructor for the
        /// deserializer will not allow for the proper setting of the static
        /// variable within the constructor.
        /// </summary>
        public static AttM2xInterface GRef { get; set; }

        /// <summary>
        /// Gets whether or not the m2x server connection has been established.
        /// </summary>
        public bool Connected { get; internal set; } = false;

        #endregion public members

        #region constructors

        /// <summary>
        /// Sets up the interface object.
        /// </summary>
        /// <param name="_apiKey">server password</param>
        public AttM2xInterface(string _apiKey) {

            // Each new instance replaces the static reference, so GRef always points to the most
            // recently constructed interface.
            GRef = this;

            m2xClient = null;          

            // This setting is static but rebuilt on every construction, so all instances share the
            // last one created.
            defaultSettings = new JsonSerializerSettings() {
                Formatting = Formatting.None,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                TypeNameHandling = TypeNameHandling.None,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            };

            // The returned task is not awaited, so the constructor returns before the key is
            // checked. Connected stays false until the task ends, and callers learn the result
            // only through OnConnectionChanged.
            StartClient(_apiKey);            
        }

        #endregion constructors

        #region public methods

        #region server access methods

        /// <summary>
        /// Starts the server interface and gets it ready to send messages.
        /// </summary>        
        public Task<bool> StartClient(string _apiKey) {

            // Runs on the thread pool so the blocking .Result below does not hold up the caller,
            // which may be the UI thread.
            return Task.Run(() => {

                try {
                    m2xClient = new M2XClient(_apiKey, "https://api-m2x.att.com/v2");

                    // This request only tests the key. Any of the three error flags counts as a
                    // failed connection, and the returned keys themselves are ignored.
                    var test = m2xClient.Keys().Result;

                    if (test.Error || test.ClientError || test.ServerError) {
                        Connected = false;
                        return false;
                    }

                    // Set before the key is saved, so handlers and callers see the connection as
                    // live even if saving the key fails.
                    Connected = true;

                    // The key is written to the configuration only after it has been accepted, so
                    // a rejected key is never stored.
                    rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey = _apiKey;

                    return true;
                }
                catch (Exception) {
                    Connected = false;
                    return false;
                }
                finally {
                    // Because this runs in the finally block, OnConnectionChanged is raised
                    // exactly once per StartClient call, whether the key was accepted, rejected or
                    // the check threw.
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, delegate {
                        // notify the main form, on the main form thread
                        OnConnectionChanged?.Invoke(this, Connected);
                    });
                }
            });
        }

        /// <summary>
        /// Adds a device to the server.
        /// </summary>
        /// <param name="_device">device to add to the server</param>
        /// <param name="_newDevice">new device with server ID added</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool AddDeviceToServer(Device _device, out Device _newDevice, out string _errorMessage) {

            // Out parameters must be assigned before any return path, including the early failure
            // returns.
            _newDevice = null;
            _errorMessage = null;

            try {

                // Every server method refuses to run until a key check has succeeded.
                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Trying to create new device on ATT M2X server named " + _device.Name + "."));

                var jsonObject = new {
                    name = _device.Name,
                    description = _device.Description,
                    visibility = "private"
                };

                // .Result blocks this thread until the server answers. A faulted task surfaces as
                // an exception and is reported by the catch below.
                var response = m2xClient.CreateDevice(JsonConvert.SerializeObject(jsonObject, defaultSettings)).Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                dynamic newDevice = JsonConvert.DeserializeObject(response.Raw);

                // This changes the caller's device attributes in place, before the returned device
                // is built from them.
                _device.DeviceAttributes["apikey"] = rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey;

                // The id comes from the server's JSON reply and becomes the device's server
                // identity for every later update and delete.
                _device.DeviceAttributes["deviceid"] = newDevice.id;

                _newDevice = new Device(_device.Name, _device.Description, _device.DeviceAttributes, DeviceCategories.AttM2x);

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully created a new device on ATT M2X server named " + _newDevice.Name + "."));

                return true;
            }
            catch(Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Updates an existing device using the server.
        /// </summary>
        /// <param name="_device">the device to update, with the ID still intact in order to properly identify it</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool UpdateExistingDeviceOnServer(Device _device, out string _errorMessage) {

            _errorMessage = null;

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                // The device's server id is kept in its attributes. Without it, no server call can
                // address the device.
                if(!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The device's server ID could not be found in the device attributes.";
                    return false;
                }                

                var deviceUpdate = new {
                    name = _device.Name,
                    description = _device.Description,
                    visibility = "private",
                };

                // The PUT body always sets visibility to private, whatever the device was before.
                var response = m2xClient.MakeRequest("/devices/" + deviceId, M2XClientMethod.PUT,
                    JsonConvert.SerializeObject(deviceUpdate, defaultSettings)).Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully edited the device named " + _device.Name + " on the ATT M2X server."));

                return true;

            } catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes an existing device from the server.
        /// </summary>
        /// <param name="_device">the device to delete</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool DeleteDeviceFromServer(Device _device, out string _errorMessage) {

            _errorMessage = null;

            try {
                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The device's server ID could not be found in the device attributes.";
                    return false;
                }

                var device = m2xClient.Device(deviceId);

                // A null device object is reported as not found rather than attempting the delete.
                if (device != null) {
                    var response = device.Delete().Result;

                    if (response.Error) {
                        _errorMessage = GetM2XErrorMessage(response);
                        return false;
                    }

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully deleted the device named " + _device.Name + " from the ATT M2X server."));

                    return true;
                }

                _errorMessage = "The device named " + _device.Name + " not found on the ATT M2X server.";
                return false;

            }
            catch(Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Gets details for each device known to the server.
        /// </summary>
        /// <param name="_deviceDetails">populated with the devices details on success.</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool GetDevices(out object[] _deviceDetails, out string _errorMessage) {

            _deviceDetails = null;
            _errorMessage = null;

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var response = m2xClient.Devices().Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                var data = response.Json<ATTM2X.Classes.DeviceList>();

                // Each element is a device entry from the server listing, passed back untyped.
                _deviceDetails = data.devices.ToArray();

                return true;

            } catch(Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Synchs the device from the server with locally known devices.
        /// If the device is unknown, then it will add the device and its
        /// streams. If the device already exists, it will add all unknown
        /// streams.
        /// </summary>
        /// <param name="_device">device to add or update the local rIoT server's collection</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool AddOrUpdateLocalDevice(Device _device, out string _errorMessage) {

            _errorMessage = null;

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                object[] streams = null;

                // Streams are fetched before the local collection is touched, so a failed fetch
                // leaves local devices unchanged.
                if (!GetStreamForDevices(_device, out streams, out _errorMessage)) {
                    return false;
                }

                // Local devices are keyed by name, not by server id, so a renamed server device is
                // treated as new.
                if (!rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].Devices.ContainsKey(_device.Name)) {
                    
                    if (!DeviceCategoryUiDriver.GRef.AddDevice(_device, out _errorMessage, false, false, true)) {
                        return false;
                    }

                    foreach (dynamic stream in streams) {

                        // Only "numeric" maps to Numeric. Every other server type, for example
                        // "alphanumeric", becomes String.
                        var type = stream.type == "numeric" ? StreamType.Numeric : StreamType.String;

                        var newStreamDevice = new DeviceStream((string)stream.name, _device, type, (string)stream.unit.label);

                        if (!DeviceUiDriver.GRef.AddStreamToDevice(newStreamDevice, out _errorMessage, false, false)) {
                            return false;
                        }

                        var dt = DateTime.Now;

                        var value = 0.0;

                        // A sample is marked Good only when both the timestamp and the value
                        // parse. For example, updated "2016-05-01T10:00:00Z" with value "21.5"
                        // gives a Good sample of 21.5, while a value of "on" gives a Bad sample of
                        // 0. Every new stream gets exactly one queued sample either way.
                        if(DateTime.TryParse((string)stream.updated, out dt) && double.TryParse((string)stream.value, out value)) {
                            _device.EnqueueStreamData((string)stream.name, new StreamData(dt, value, Quality.Ok));
                        }
                        else {
                            _device.EnqueueStreamData((string)stream.name, new StreamData(dt, 0, Quality.Error));
                        }
                    }

                } else {
                    // we have the device, let's see if the streams match up
                    // if not - add the stream to the device

                    var existingDevice = rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].Devices[_device.Name];
                    // The local device's attributes are replaced wholesale by the incoming ones,
                    // so the server id and API key from the listing take over.
                    existingDevice.DeviceAttributes = _device.DeviceAttributes;

                    foreach (dynamic stream in streams) {

                        var dt = DateTime.Now;

                        var value = 0.0;

                        StreamData streamData = null;

                        if (DateTime.TryParse((string)stream.updated, out dt) && double.TryParse((string)stream.value, out value)) {
                            streamData = new StreamData(dt, value, Quality.Ok);
                        }
                        else {
                            streamData = new StreamData(dt, 0, Quality.Error);
                        }

                        var type = stream.type == "numeric" ? StreamType.Numeric : StreamType.String;

                        // Streams are matched by name only. Local streams that the server no
                        // longer reports are left untouched, because this loop only adds or
                        // updates.
                        if (!existingDevice.Streams.ContainsKey((string)stream.name)) {

                            // Unlike the new-device branch, the latest sample is set as
                            // LastStreamData here rather than queued with EnqueueStreamData.
                            var newStreamDevice = new DeviceStream((string)stream.name, existingDevice, type, (string)stream.unit.label) {
                                LastStreamData = streamData
                            };

                            if (!DeviceUiDriver.GRef.AddStreamToDevice(newStreamDevice, out _errorMessage, false, false)) {
                                return false;
                            }
                        }
                        else {
                            // For a stream that already exists, the server's type, unit and latest
                            // sample overwrite the local values.
                            DeviceStream existingStream = existingDevice.Streams[(string)stream.name];
                            existingStream.Type = type;
                            existingStream.Unit = stream.unit.label;
                            existingStream.LastStreamData = streamData;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Adds a stream to a device on the server.
        /// </summary>
        /// <param name="_device">the parent device</param>
        /// <param name="_stream">the device stream to add with its parent device already set in the device stream</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool AddStreamToDevice(Device _device, DeviceStream _stream, out string _errorMessage) {

            _errorMessage = null;            

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The parent device's server ID could not be found in the device attributes.";
                    return false;
                }

                var device = m2xClient.Device(deviceId);

                if (device == null) {
                    _errorMessage = "ATT M2X device named " + _device.Name + " was not found.";
                    return false;
                }

                // There is no separate create request. The stream is brought into being by the
                // Update call below with its type and unit.
                var stream = device.Stream(_stream.Name);

                if(stream == null) {
                    _errorMessage = "ATT M2X stream named " + _stream.Name + " not added to the device named "
                        + _device.Name + ".";
                    return false;
                }

                // String maps to "alphanumeric", and every other stream type maps to "numeric".
                // UpdateExistingStreamOnDevice uses the opposite test, so the two agree only for
                // String, Numeric and CriticalNumeric.
                var attType = _stream.Type == StreamType.String
                    ? "alphanumeric" : "numeric";

                // A null unit is sent as an empty label and symbol.
                var unit = _stream.Unit == null ? string.Empty : _stream.Unit;

                var response = stream.Update(new ATTM2X.Classes.StreamParams() {
                    type = attType,
                    unit = new ATTM2X.Classes.StreamUnit() {
                        label = unit,
                        symbol = unit
                    }
                }).Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Succesfully added the stream named " + _stream.Name + " to the device named " + _device.Name + " on the ATT M2X server."));

                return true;

            } catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Updates an existing stream on a device given the server.
        /// </summary>
        /// <param name="_oldStreamName">the old stream name</param>
        /// <param name="_device">the parent device</param>
        /// <param name="_stream">the stream that is being updated</param>
        /// <returns>true on success</returns>
        public bool UpdateExistingStreamOnDevice(string _oldStreamName, Device _device, DeviceStream _stream,
            out string _errorMessage) {

            _errorMessage = null;

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The parent device's server ID could not be found in the device attributes.";
                    return false;
                }

                // Only Numeric and CriticalNumeric map to "numeric", and every other stream type
                // maps to "alphanumeric".
                var type = _stream.Type == StreamType.Numeric || _stream.Type == StreamType.CriticalNumeric ?
                    "numeric" : "alphanumeric";              

                // Unlike AddStreamToDevice, a null Unit is serialized as a null label and symbol,
                // because the default settings include null values.
                var streamUpdate = new {
                    name = _stream.Name,
                    display_name = _stream.Name,
                    unit = new { label = _stream.Unit, symbol = _stream.Unit },
                    type = type
                };

                var device = m2xClient.Device(deviceId);

                if (device == null) {
                    _errorMessage = "ATT M2X device named " + _device.Name + " was not found.";
                    return false;
                }

                // The stream is located by its old name. The name in the request body then renames
                // it when the two differ.
                var stream = device.Stream(_oldStreamName);

                if (stream == null) {
                    _errorMessage = "ATT M2X stream named " + _oldStreamName + " not found on the device named " + _device.Name + ".";
                    return false;
                }

                var response = stream.Update(JsonConvert.SerializeObject(streamUpdate, defaultSettings)).Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Succesfully edited the stream named " + _stream.Name + " on the device named " + _device.Name + " on the ATT M2X server."));

                return true;

            } catch(Exception ex) {                
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Gets the stream details. Mostly just the stream names.
        /// </summary>
        /// <param name="_device">parent device</param>
        /// <param name="_streamDetails">populated with the stream details on success</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool GetStreamForDevices(Device _device, out object[] _streamDetails, out string _errorMessage) {

            _errorMessage = null;
            _streamDetails = null;

            try {

                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The parent device's server ID could not be found in the device attributes.";
                    return false;
                }

                var response = m2xClient.MakeRequest("/devices/" + deviceId + "/streams", M2XClientMethod.GET,
                    null).Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                // The body is read dynamically, so a missing "streams" member surfaces as an
                // exception caught below.
                dynamic data = JsonConvert.DeserializeObject(response.Raw, defaultSettings);

                _streamDetails = ((Newtonsoft.Json.Linq.JArray)data.streams).ToArray<object>();

                return true;

            } catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes a stream from the device on the server.
        /// </summary>
        /// <param name="_device">the parent device with the Id in the device attributes</param>
        /// <param name="_stream">the existing stream to delete</param>
        /// <param name="_errorMessage">populated with error should one occur</param>
        /// <returns>true on success</returns>
        public bool DeleteStreamFromDevice(Device _device, DeviceStream _stream, out string _errorMessage) {

            _errorMessage = null;

            try {
                if (!Connected) {
                    _errorMessage = "ATT M2X client is not connected yet.";
                    return false;
                }

                var deviceId = string.Empty;

                if (!ServerDeviceAttributes.AttM2x.GetDeviceId(_device, out deviceId)) {
                    _errorMessage = "The parent device's server ID could not be found in the device attributes.";
                    return false;
                }

                var device = m2xClient.Device(deviceId);

                if (device == null) {
                    _errorMessage = "ATT M2X device named " + _device.Name + " was not found.";
                    return false;
                }

                var stream = device.Stream(_stream.Name);

                if (stream == null) {
                    _errorMessage = "ATT M2X stream named " + _stream.Name + " not found on the device named " + _device.Name + ".";
                    return false;
                }

                var response = stream.Delete().Result;

                if (response.Error) {
                    _errorMessage = GetM2XErrorMessage(response);
                    return false;
                }

                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully deleted stream named " + _stream.Name + " from the device named " + _device.Name + " on the ATT M2X server."));
                
                return true;

            } catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        #endregion server access methods

        #endregion public methods

        #region private methods

        /// <summary>
        /// Tries to get the error message from the response.
        /// </summary>
        private string GetM2XErrorMessage(M2XResponse _response) {

            // An error response with no body cannot be parsed, so a fixed explanation is returned
            // instead.
            if (string.IsNullOrEmpty(_response.Raw)) {
                return "The ATT M2X server did not return an error explanation.";
            }

            var errorResponse = JsonConvert.DeserializeObject<AttM2xErrorMessage>(_response.Raw);
            
            // With no per-field errors, only the top-level message is returned.
            if (errorResponse.errors == null) {
                return errorResponse.message;
            }

            // Builds "message - field: e1, e2; field2: e3". For example, message "Validation
            // failed" with errors {name: ["is required", "too short"]} gives "Validation failed -
            // name: is required, too short".
            var msg = errorResponse.message + " - ";

            foreach(var kvp in errorResponse.errors) {
                msg += kvp.Key + ": ";
                foreach(var fieldError in kvp.Value) {
                    msg += fieldError + ", ";
                }
                // Drops the trailing ", " left after the last error of this field.
                msg = msg.Substring(0, msg.Length - 2);
                msg += "; ";
            }

            // Drops the trailing "; " left after the last field.
            msg = msg.Substring(0, msg.Length - 2);

            return msg;
        }

        /// <summary>
        /// A nested class to handle a specific ATT M2X server error message
        /// (fields, message, description)
        /// </summary>
        class AttM2xErrorMessage {
            /// <summary>
            /// The property names match the JSON keys of the server's error body. description is
            /// read but never included in the built message.
            /// </summary>
            public string message { get; set; }
            public string description { get; set; }
            public Dictionary<string, string[]> errors { get; set; }
        }

        #endregion private methods
    }
}
