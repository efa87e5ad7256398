using System.IO;
using System.Windows.Forms;

namespace PELDEBEX.Client.Global
{
    /// <summary>State of the running desktop client: its main window and its folder for temporary files.</summary>
    public static class Global
    {
        private static string tempPath;

        public static Form FrmMain { get; set; }

        /// <summary>Subfolder (under TempPath unless another folder is given) for files fetched from the Outlook agent.</summary>
        public static string FileSet { get; } = "FileSet";

        /// <summary>Whether each client starts its own Outlook agent on its own port (default: one shared agent on 8086).</summary>
        public static bool AllowMultipleOutlookAgent { get; set; }

        /// <summary>Whether address forms list states and provinces by their abbreviations.</summary>
        public static bool PostAddressStateUseAbbreviation { get; set; }

        /// <summary>Country that a new address starts with.</summary>
        public static string DefaultCountry { get; set; }

        public static string TempPath
        {
            get
            {
                if (tempPath == null)
                {
                    tempPath = Path.Combine(Path.GetTempPath(), "PELDEBEX");
                    Directory.CreateDirectory(tempPath);
                }
                return tempPath;
            }
        }
    }
}
