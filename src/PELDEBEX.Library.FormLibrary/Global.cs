using System.IO;
using System.Windows.Forms;

namespace PELDEBEX.Client.Global
{
    /// <summary>State of the running desktop client: its main window and its folder for temporary files.</summary>
    public static class Global
    {
        private static string tempPath;

        public static Form FrmMain { get; set; }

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
