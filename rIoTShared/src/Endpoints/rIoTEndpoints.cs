/*
 * Holds the URL paths used by the device's GET and PUT requests as constants, plus two arrays that
 * pick out a subset of those paths under the DoNotAbort names. Nothing here reads the arrays; they
 * hold the same strings as the constants.
 */
namespace rIoTShared.Endpoints
{
    public static class rIoTEndpoints
    {
        /// <summary>
        /// These are const, so their values are copied into every assembly that uses them; after
        /// changing one, rebuild those callers as well.
        /// </summary>
        public const string GetInfo = "/getinfo";
        public const string GetConfig = "/getconfig";
        public const string GetBinaries = "/getbinaries";
        public const string GetExtensions = "/getextensions";
        public const string GetGraphics = "/getgraphics";
        public const string GetDevice = "/getdevice";
        public const string GetDeviceStream = "/getdevicestream";
        public const string GetDeviceStreams = "/getdevicestreams";
        public const string GetScript = "/getscript";
        public const string GetScripts = "/getscripts";
        public const string GetErrorLogs = "/geterrorlogs";
        public const string GetHardwareId = "/gethardwareid";

        public const string PutPing = "/putping";
        public const string PutCredentials = "/putcredentials";
        public const string PutNewName = "/putnewname";
        public const string PutNewHardwareType = "/putnewhardwaretype";
        public const string PutNewLoggingMode = "/putnewloggingmode";
        public const string PutLogin = "/putlogin";
        public const string PutStopEngine = "/putstopengine";
        public const string PutRestartEngine = "/putrestartengine";
        public const string PutConfig = "/putconfig";
        public const string PutExtensions = "/putextensions";
        public const string PutFirmware = "/putfirmware";
        public const string PutGraphics = "/putgraphics";
        public const string PutForcedStreamValue = "/putforcedstreamvalue";
        public const string PutUnforceStream = "/putunforcestream";
        public const string PutLicense = "/putlicense";

        /// <summary>
        /// Five of the twelve GET paths; GetInfo, GetDevice, GetDeviceStream, GetDeviceStreams,
        /// GetScript, GetScripts and GetHardwareId are left out.
        /// </summary>
        public static string[] DoNotAbortGetEndpoints = {GetConfig, GetBinaries, GetExtensions, GetGraphics, GetErrorLogs};
        /// <summary>
        /// Thirteen of the fifteen PUT paths, all but PutPing and PutLicense; a newly added path
        /// stays out until it is listed here.
        /// </summary>
        public static string[] DoNotAbortPutEndpoints = {PutCredentials, PutNewName, PutNewHardwareType, PutNewLoggingMode, PutLogin, PutStopEngine, PutRestartEngine, PutConfig, PutExtensions, PutFirmware, PutGraphics, PutForcedStreamValue, PutUnforceStream};
    }
}
