/*
 * Declares launching of executables, MSI installs, batch files and uninstalls by string or Guid
 * product id, each returning a bool.
 */
using System;

namespace PELDEBEX.Utils.Win32
{
    public interface IShell
    {
        /// <summary>
        /// Every member defaults useShellExecute to true.
        /// </summary>
        bool Execute(string fullPath, string parameter = null, string workingDirectory = null, bool useShellExecute = true);
        bool InstallMsi(string fullMsiPath, string targetDir, string parameter = null, bool useShellExecute = true);
        bool ExecuteBatFile(string fullBatFilePath, string parameter = null, bool useShellExecute = true);
        bool Uninstall(string productId, bool useShellExecute = true);
        bool Uninstall(Guid productId, bool useShellExecute = true);
    }
}
