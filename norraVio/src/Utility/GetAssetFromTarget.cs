/*
 * Fetches a device, one device stream, all streams of a device, one script or all scripts from the
 * connected target over HTTP, and turns the JSON reply into the matching rIoTShared type. Every
 * public method runs the same sequence. It requires SessionHandler.State to be SessionInProgress,
 * builds a parameter dictionary naming the asset, and sends a GET through
 * SessionHandler.SendMessageToConnectedTarget with 5000 as the last argument. It then reads the
 * whole body as text and deserializes it with Json.NET. Every failure path returns null, many
 * after posting an event through ExplorerForm.EventsHelper, so callers must treat null as "not
 * loaded". The nested using blocks dispose the response, stream and reader whichever return is
 * taken.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using rIoTShared;

namespace norraVio.Utility
{
    /// <summary>
    /// class used to get an asset, example: a device, from the connected target
    /// </summary>
    public static class GetAssetFromTarget
	{
        /// <summary>
        /// returns the device from the connected target or null if failure
        /// </summary>
        /// <param name="_originalDevice"></param>
        /// <returns></returns>
        public static Device GetDevice(Device _originalDevice)
        {
            // The try also covers building the parameters, so a null _originalDevice, Category or
            // Name surfaces as an exception caught below, which posts the generic error and
            // returns null.
            try
            {
                //if no session in progress fail
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    // A missing session is reported here as a Warning event and nothing is sent to
                    // the target.
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Cannot load the device from the connected target because no session in progress."), false);
                    return null;
                }
                //get parameters
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Together these three keys identify the device on the target. isClient is sent as
                // bool.ToString() text, so it is either "True" or "False".
                parameters.Add("deviceCategory", _originalDevice.Category.Display);
                parameters.Add("isClient", _originalDevice.Category.IsClient.ToString());
                parameters.Add("deviceName", _originalDevice.Name);
                //send to connected target
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getdevice", "GET", parameters, null, 5000))
                {
                    // A null response returns null without posting any event from this method.
                    if (response == null) return null;
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // If the response has no body stream, an Error event is posted before
                        // returning null.
                        if (responseStream == null)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond to the get device request that was sent."), false);
                            return null;
                        }
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target's response to the get device request that was sent did not have a valid stream."), false);
                                return null;
                            }
                            // ReadToEnd buffers the whole reply into one string. An empty body
                            // skips deserialization and reaches the final return null without an
                            // event.
                            string json = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(json))
                            {
                                // Json.NET returns null for a reply that is the JSON literal null.
                                // Malformed JSON throws instead, and the outer catch handles that.
                                Device newDevice = JsonConvert.DeserializeObject<Device>(json);
                                if (newDevice == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond with a valid device to the get device request."), false);
                                    return null;
                                }
                                return newDevice;
                            }
                        }
                    }
                }
                // Reached only when the body was empty, so the caller gets null with no event
                // explaining why.
                return null;
            }
            catch
            {
                // Any exception thrown inside the try ends here, including ones from sending,
                // reading or parsing, and the caller always gets null.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The request to the connected target to get device failed, there was an error."), false);
                return null;
            }
        }

        /// <summary>
        /// returns the device stream from the connected target using the original device stream or null if failure
        /// </summary>
        /// <param name="_stream"></param>
        /// <returns></returns>
        public static DeviceStream GetDeviceStream(DeviceStream _stream)
        {
            // Unlike GetDevice, the catch at the end of this method is empty. Exceptions here
            // return null through the final return without posting an event.
            try
            {
                //if no session in progress fail
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Cannot load the device stream from the connected target because no session in progress."), false);
                    return null;
                }
                // A stream is addressed by its ParentDevice's category, client flag and name plus
                // the stream's own name. A null ParentDevice throws inside the try and ends as a
                // silent null.
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getdevicestream", "GET", new Dictionary<string, string>()
                {
                    {"deviceCategory", _stream.ParentDevice.Category.Display },
                    {"isClient", _stream.ParentDevice.Category.IsClient.ToString() },
                    {"deviceName", _stream.ParentDevice.Name },
                    {"streamName", _stream.Name },
                }, null, 5000))
                {
                    // A null response returns null with no event.
                    if (response == null) return null;
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // If GetResponseStream returned null, the StreamReader constructor throws
                        // ArgumentNullException, and the empty catch turns that into a null
                        // result.
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target's response to the get device stream request that was sent did not have a valid stream."), false);
                                return null;
                            }
                            // An empty body skips parsing and falls through to the final return
                            // null.
                            string json = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(json))
                            {
                                // Malformed JSON throws into the silent catch, while the JSON
                                // literal null leads to the Error event below.
                                DeviceStream newStream = JsonConvert.DeserializeObject<DeviceStream>(json);
                                if (newStream == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond with a valid device stream to the get device stream request."), false);
                                    return null;
                                }
                                return newStream;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // This is the single exit for an empty body and for every caught exception.
            return null;
        }

        /// <summary>
        /// returns an array of device streams owned by the device or null if failure
        /// </summary>
        /// <param name="_device"></param>
        /// <returns></returns>
        public static DeviceStream[] GetDeviceStreams(Device _device)
        {
            // The request identifies the device with the same three parameters GetDevice sends,
            // and the reply is expected to be a JSON array.
            try
            {
                //if no session in progress fail
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Cannot load the device streams from the connected target because no session in progress."), false);
                    return null;
                }
                // The parameters are built inline, so a null _device or Category throws inside the
                // try and is reported by the catch below.
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getdevicestreams", "GET", new Dictionary<string, string>()
                {
                    {"deviceCategory", _device.Category.Display },
                    {"isClient", _device.Category.IsClient.ToString() },
                    {"deviceName", _device.Name }
                }, null, 5000))
                {
                    // A null response returns null without an event.
                    if (response == null) return null;
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // A null body stream makes this constructor throw, and the catch below
                        // handles it with the generic error event.
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target's response to the get device streams request that was sent did not have a valid stream."), false);
                                return null;
                            }
                            string json = reader.ReadToEnd();
                            // An empty body falls through to the final return null without an
                            // event.
                            if (!string.IsNullOrEmpty(json))
                            {
                                // A reply of [] deserializes to a zero-length array, not null.
                                // Callers can therefore receive an empty array meaning "device has
                                // no streams", which differs from the null used for failure.
                                DeviceStream[] newStreams = JsonConvert.DeserializeObject<DeviceStream[]>(json);
                                if (newStreams == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond with valid device streams to the get device streams request."), false);
                                    return null;
                                }
                                return newStreams;
                            }
                        }
                    }
                }
            }
            catch
            {
                // After posting the error, control continues to the shared return null below.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The request to the connected target to get device streams failed, there was an error."), false);
            }
            // This is the exit for an empty body and for exceptions.
            return null;
        }

        /// <summary>
        /// returns the script from the connected target or null if failure
        /// </summary>
        /// <param name="_script"></param>
        /// <returns></returns>
        public static rIoTScript GetScript(rIoTScript _script)
        {
            // A script is identified to the target only by its Name, so _script must be non-null
            // for the request to be built.
            try
            {
                //if no session in progress fail
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Cannot load the script from the connected target because no session in progress."), false);
                    return null;
                }
                //send to connected target
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getscript", "GET", new Dictionary<string, string>()
                {
                    {"scriptName", _script.Name }
                }, null, 5000))
                {
                    // A null response returns null with no event.
                    if (response == null) return null;
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // A null body stream makes the StreamReader constructor throw into the
                        // catch below.
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target's response to the get script request that was sent did not have a valid stream."), false);
                                return null;
                            }
                            string json = reader.ReadToEnd();
                            // An empty body skips parsing and ends at the final return null.
                            if (!string.IsNullOrEmpty(json))
                            {
                                // The JSON literal null yields null and the Error event below,
                                // while malformed JSON throws into the catch.
                                rIoTScript script = JsonConvert.DeserializeObject<rIoTScript>(json);
                                if (script == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond with a valid script to the get scripts request."), false);
                                    return null;
                                }
                                return script;
                            }
                        }
                    }
                }
            }
            catch
            {
                // The generic error is posted, then control reaches the shared null return.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The request to the connected target to get script failed, there was an error."), false);
            }
            // This is the exit for an empty body and for any caught exception.
            return null;
        }

        /// <summary>
        /// returns an array of project scripts or null if failure
        /// </summary>
        /// <returns></returns>
        public static rIoTScript[] GetScripts()
        {
            // This is the only method whose request names no asset, so it passes null for the
            // parameter dictionary.
            try
            {
                //if no session in progress fail
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Cannot load the scripts from the connected target because no session in progress."), false);
                    return null;
                }
                //send to connected target
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getscripts", "GET", null, null, 5000))
                {
                    // A null response returns null with no event.
                    if (response == null) return null;
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // A null body stream makes this constructor throw, and the catch below
                        // reports it.
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target's response to the get scripts request that was sent did not have a valid stream."), false);
                                return null;
                            }
                            // The whole reply is read into one string before parsing.
                            string json = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(json))
                            {
                                // A reply of [] gives an empty array, meaning "the project has no
                                // scripts", while only the JSON literal null takes the error
                                // branch.
                                rIoTScript[] allScripts = JsonConvert.DeserializeObject<rIoTScript[]>(json);
                                if (allScripts == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond with valid scripts to the get scripts request."), false);
                                    return null;
                                }
                                return allScripts;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception from sending, reading or parsing posts this error before the
                // shared null return.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The request to the connected target to get scripts failed, there was an error."), false);
            }
            // This is reached after an empty body or a caught exception.
            return null;
        }
    }
}
