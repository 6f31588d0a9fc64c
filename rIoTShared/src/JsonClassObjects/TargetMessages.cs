using rIoTShared.Config;
using System;
using System.Collections.Generic;

namespace rIoTShared.JsonClassObjects
{
    /// <summary>
    /// What a target says of itself (/getinfo and the discovery that follows it).
    /// </summary>
    public class TargetInfo
    {
        public string IpAddress { get; set; }
        public EngineProperties Properties { get; set; }
        public string ConfigSha256Hash { get; set; }
        public string Version { get; set; }
        public bool HasCredentials { get; set; }
        public List<rIoTEvent> LicensingLogs { get; set; }
        public LicenseStatus LicenseStatus { get; set; }
        public TimeSpan LicenseTimeLeft { get; set; }
    }

    /// <summary>
    /// The line a target answers a ping with: licence state, new logs and service timings.
    /// </summary>
    public class PingMessageWrapper
    {
        public LicenseStatus LicenseStatus { get; set; }
        public TimeSpan LicenseTimeLeft { get; set; }
        public List<rIoTEvent> LicensingLogs { get; set; }
        public List<rIoTEvent> Logs { get; set; }
        public ServiceTaskBenchmarks ServiceTaskBenchmarks { get; set; }
    }

    /// <summary>
    /// The extension files (runtime libraries, their auxiliary libraries and config files), by
    /// file name.
    /// </summary>
    public class ExtensionsDirectory
    {
        public Dictionary<string, byte[]> RuntimeLibFiles { get; set; }
        public Dictionary<string, byte[]> AuxLibFiles { get; set; }
        public Dictionary<string, byte[]> GenericRuntimeConfigFiles { get; set; }
        public Dictionary<string, byte[]> GenericDeviceConfigFiles { get; set; }

        public ExtensionsDirectory()
        {
        }

        public ExtensionsDirectory(Dictionary<string, byte[]> _runtimeLibFiles, Dictionary<string, byte[]> _auxLibFiles, Dictionary<string, byte[]> _genericRuntimeConfigFiles, Dictionary<string, byte[]> _genericDeviceConfigFiles)
        {
            RuntimeLibFiles = _runtimeLibFiles;
            AuxLibFiles = _auxLibFiles;
            GenericRuntimeConfigFiles = _genericRuntimeConfigFiles;
            GenericDeviceConfigFiles = _genericDeviceConfigFiles;
        }
    }

    public class FirmwareDirectory
    {
        public Dictionary<string, byte[]> ExecutableFiles { get; set; }

        public FirmwareDirectory()
        {
        }

        public FirmwareDirectory(Dictionary<string, byte[]> _executableFiles)
        {
            ExecutableFiles = _executableFiles;
        }
    }

    public class GraphicsDirectory
    {
        public Dictionary<string, byte[]> GraphicsFiles { get; set; }

        public GraphicsDirectory()
        {
        }

        public GraphicsDirectory(Dictionary<string, byte[]> _graphicsFiles)
        {
            GraphicsFiles = _graphicsFiles;
        }
    }

    public class rIoTErrorLogFile
    {
        public string FileName { get; set; }
        public byte[] Bytes { get; set; }
    }
}
