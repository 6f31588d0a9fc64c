namespace rIoTUi.Helpers
{
    /// <summary>
    /// Every action the context menus and toolbar can raise; handlers switch on these values, so do
    /// not reorder or remove entries.
    /// </summary>
    public enum MenuOption
    {
        Add,
        Edit,
        Delete,
        DeleteAll,
        Clone,
        CopyToClipboard,
        PasteFromClipboard,
        ReloadDevices,
        ConfigureServer,
        ScanNetworkForTargets,
        ConnectToSpecificTarget,
        DisconnectFromTarget,
        DownloadrIoTConfigToTarget,
        UploadrIoTConfigFromTarget,
        DownloadAssetsToTarget,
        UploadAssetsFromTarget,
        ForceStreamValue,
        UnforceStreamValue
    }
}
