namespace PELDEBEX.Library.Version
{
    /// <summary>
    /// The version record that the offline sync reads from its XML file (XmlDataClass) and that a
    /// downloader is handed; no caller reads a member of it.
    /// </summary>
    public class VersionInfo
    {
    }
}
