/*
 * Result of the Outlook probe: a release label, or null when none was found, and a bitness of 32,
 * 64 or 0.
 */
namespace PELDEBEX.Utils.Win32
{
    public class OutlookVersion
    {
        public OutlookVersion(string version, int bitVersion)
        {
            Version = version;
            BitVersion = bitVersion;
        }

        public string Version { get; private set; }
        public int BitVersion { get; private set; }
    }
}
