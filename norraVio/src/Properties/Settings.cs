using System.Configuration;

namespace norraVio.Properties
{
    /// <summary>
    /// The user's remembered folders and last target, kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastProjectFolderPath { get { return (string)this["LastProjectFolderPath"]; } set { this["LastProjectFolderPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PreviousTargetIPAddress { get { return (string)this["PreviousTargetIPAddress"]; } set { this["PreviousTargetIPAddress"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastErrorLogsUploadFolderPath { get { return (string)this["LastErrorLogsUploadFolderPath"]; } set { this["LastErrorLogsUploadFolderPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastCloneCsvFileDirectory { get { return (string)this["LastCloneCsvFileDirectory"]; } set { this["LastCloneCsvFileDirectory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastRuntimeLibDirectory { get { return (string)this["LastRuntimeLibDirectory"]; } set { this["LastRuntimeLibDirectory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastRuntimeConfigDirectory { get { return (string)this["LastRuntimeConfigDirectory"]; } set { this["LastRuntimeConfigDirectory"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastAuxLibsDirectory { get { return (string)this["LastAuxLibsDirectory"]; } set { this["LastAuxLibsDirectory"] = value; } }
    }
}
