using System;

namespace rIoTShared
{
    /// <summary>
    /// Reads the attributes that the server device wizards store on a device.
    /// </summary>
    public static class ServerDeviceAttributes
    {
        public static class AttM2x
        {
            public static bool GetDeviceId(Device _device, out string _deviceId)
            {
                object deviceId = null;
                _device.DeviceAttributes?.TryGetValue("deviceid", out deviceId);
                _deviceId = deviceId?.ToString();
                return !string.IsNullOrEmpty(_deviceId);
            }

            public static bool GetUseHttp(Device _device, out bool _useHttp)
            {
                object useHttp = null;
                _device.DeviceAttributes?.TryGetValue("usehttp", out useHttp);
                return bool.TryParse(useHttp?.ToString(), out _useHttp);
            }
        }

        public static class GePredix
        {
            public static bool GetAttributes(Device _device, out string _uaaUri, out string _clientId, out string _clientSecret, out string _timeSeriesIngestUri, out string _timeSeriesZoneId)
            {
                _uaaUri = _device.GetDeviceAttribute("uaaUri");
                _clientId = _device.GetDeviceAttribute("clientId");
                _clientSecret = _device.GetDeviceAttribute("clientSecret");
                _timeSeriesIngestUri = _device.GetDeviceAttribute("timeSeriesIngestUri");
                _timeSeriesZoneId = _device.GetDeviceAttribute("timeSeriesIngestZoneId");
                return _device.DeviceAttributes != null && _device.DeviceAttributes.ContainsKey("uaaUri") && _device.DeviceAttributes.ContainsKey("clientId")
                    && _device.DeviceAttributes.ContainsKey("clientSecret") && _device.DeviceAttributes.ContainsKey("timeSeriesIngestUri")
                    && _device.DeviceAttributes.ContainsKey("timeSeriesIngestZoneId");
            }

            /// <summary>
            /// The time series query service sits on the host of the ingest (web socket) URI:
            /// wss becomes https and ws becomes http, and the ingest path is dropped.
            /// </summary>
            public static string ConvertIngestToQueryUri(string _timeSeriesIngestUri)
            {
                Uri ingestUri = new Uri(_timeSeriesIngestUri);
                return (ingestUri.Scheme == "ws" || ingestUri.Scheme == Uri.UriSchemeHttp ? Uri.UriSchemeHttp : Uri.UriSchemeHttps) + "://" + ingestUri.Authority;
            }
        }
    }

    /// <summary>
    /// Names of the streams that the client device wizards create.
    /// </summary>
    public static class ClientDeviceAttributes
    {
        public static class Simulation
        {
            public static string CreateRampStreamName(int _index) { return "Ramp" + _index.ToString("00000"); }
            public static string CreateStepStreamName(int _index) { return "Step" + _index.ToString("00000"); }
            public static string CreateRandomStreamName(int _index) { return "Random" + _index.ToString("00000"); }
        }

        public static class ModbusTcp
        {
            public static string CreateCoilStreamName(int _index) { return "Coil" + _index.ToString("00000"); }
            public static string CreateDiscreteInputStreamName(int _index) { return "DiscreteInput" + _index.ToString("00000"); }
            public static string CreateHoldingRegisterStreamName(int _index) { return "HoldingRegister" + _index.ToString("00000"); }
            public static string CreateInputRegisterStreamName(int _index) { return "InputRegister" + _index.ToString("00000"); }
        }
    }
}
