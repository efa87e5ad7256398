namespace PELDEBEX.Client.Global
{
    /// <summary>
    /// Folders of the desktop client under the user's application-data folder.
    /// </summary>
    public static class DirectoryInfo
    {
        public static readonly string OUTLOOK_SYNC_DIRECTORY = System.IO.Path.Combine("PELDEBEX", "OutlookSync");

        public const string CONFIG_DIRECTORY = "Config";
    }
}
