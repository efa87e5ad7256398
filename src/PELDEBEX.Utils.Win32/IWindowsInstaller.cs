/*
 * Declares Windows Installer queries by product id, as string or Guid: install location, installed
 * check and installed version, plus a service's location, path and file name, and an MSI file's
 * version.
 */
using System;

namespace PELDEBEX.Utils.Win32
{
    public interface IWindowsInstaller
    {
        string GetInstallLocation(Guid productId);

        string GetWindowsServiceLocation(string serviceName);

        string GetWindowsServicePath(string serviceName);

        string GetWindowsServiceFileName(string serviceName);

        bool IsInstalled(string productId);

        bool IsInstalled(Guid productId);

        string GetInstalledVersion(string productId);

        string GetInstalledVersion(Guid productId);

        string GetMsiVersion(string msiPathName);
    }
}
