/*
 * Reads installation facts from the local machine registry: whether a product is installed, its
 * version and install location, and where a Windows service's executable lives. Product lookups
 * try the native Uninstall key first and then its WOW6432Node copy, each named by the product id,
 * while service lookups parse the ImagePath value under Services. GetMsiVersion instead queries an
 * MSI package's Property table through the Windows Installer COM object. One static logger is
 * shared by all instances.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Win32
{
    public class WindowsInstaller : IWindowsInstaller
    {
        private static readonly ILogger Logger;
        private readonly IRegistry _registry;

        static WindowsInstaller()
        {
            // Runs once; the declaring type of the static constructor is WindowsInstaller, so that
            // is the log category.
            Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        internal WindowsInstaller(IRegistry registry)
        {
            _registry = registry;
        }

        /// <inheritdoc/>
        public string GetInstallLocation(Guid productId)
        {
            if (productId == Guid.Empty)
            {
                return string.Empty;
            }

            // A Guid formats here in its default form, hyphenated and without braces, so only an
            // Uninstall subkey named in that form is found.
            var regPath = $@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
            var baseRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Default);
            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                var installLocation = subRegKey?.GetValue("InstallLocation") as string;
                if (!string.IsNullOrWhiteSpace(installLocation))
                {
                    return installLocation;
                }
            }

            // Reached when the native key is missing or has a blank InstallLocation; an empty
            // string means neither key had a value.
            regPath = $@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                var installLocation = subRegKey?.GetValue("InstallLocation") as string;
                if (!string.IsNullOrWhiteSpace(installLocation))
                {
                    return installLocation;
                }
            }

            return string.Empty;
        }

        /// <inheritdoc/>
        public string GetWindowsServicePath(string serviceName)
        {
            var valueFromRegKey = GetWindowsServiceLocation(serviceName);

            if (!string.IsNullOrEmpty(valueFromRegKey))
            {
                // With the quoted ImagePath traced in GetWindowsServiceLocation, this returns
                // C:\Program Files\Svc.
                return Path.GetDirectoryName(valueFromRegKey);
            }

            return string.Empty;
        }

        /// <inheritdoc/>
        public string GetWindowsServiceFileName(string serviceName)
        {
            var valueFromRegKey = GetWindowsServiceLocation(serviceName);

            if (!string.IsNullOrEmpty(valueFromRegKey))
            {
                return Path.GetFileName(valueFromRegKey);
            }

            return null;
        }

        /// <inheritdoc/>
        public string GetWindowsServiceLocation(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName))
            {
                return null;
            }

            var regPath = $@"SYSTEM\CurrentControlSet\Services\{serviceName}";

            using (var serviceRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Default).OpenSubKey(regPath))
            {
                // Example: "C:\Program Files\Svc\svc.exe" -k loses its opening quote here and is
                // cut at the closing quote below, leaving C:\Program Files\Svc\svc.exe. An
                // unquoted C:\Svc\svc.exe -k net has no quote and is returned whole, arguments
                // included.
                var valueFromRegKey = serviceRegKey?.GetValue("ImagePath")?.ToString().TrimStart('"');
                // Everything from the closing quote on is dropped, so arguments after a quoted
                // path are removed.
                valueFromRegKey = valueFromRegKey?.Split('"')[0];

                if (!string.IsNullOrWhiteSpace(valueFromRegKey))
                {
                    return valueFromRegKey;
                }
            }

            return null;
        }

        /// <inheritdoc/>
        public bool IsInstalled(string productId)
        {
            if (string.IsNullOrWhiteSpace(productId))
            {
                return false;
            }

            var regPath = $@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
            Logger.LogDebug("IsInstalled - set_RegPath to {RegPath}", regPath);

            var baseRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Default);
            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                // A product counts as installed only when its key has a non-blank DisplayName;
                // otherwise the WOW6432Node key is checked, then false is returned.
                var displayName = subRegKey?.GetValue("DisplayName") as string;
                if (!string.IsNullOrWhiteSpace(displayName))
                {
                    return true;
                }
            }

            regPath = $@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
            Logger.LogDebug("IsInstalled - set_RegPath to {RegPath}", regPath);

            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                var displayName = subRegKey?.GetValue("DisplayName") as string;
                if (!string.IsNullOrWhiteSpace(displayName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc/>
        public bool IsInstalled(Guid productId)
        {
            if (productId == Guid.Empty)
            {
                return false;
            }

            return IsInstalled($"{productId}");
        }

        /// <inheritdoc/>
        public string GetInstalledVersion(string productId)
        {
            if (string.IsNullOrWhiteSpace(productId))
            {
                // Unlike IsInstalled, a blank id is an error here; the Guid overload passes null
                // for Guid.Empty, so an empty Guid also throws ArgumentNullException.
                throw new ArgumentNullException(nameof(productId));
            }

            var baseRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Default);
            var regPath = GetUninstallKey64(productId);
            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                // Once the native key exists, its DisplayVersion is returned even when null, and
                // the WOW6432Node key is read only when the native key is absent.
                if (subRegKey != null)
                {
                    return subRegKey.GetValue("DisplayVersion")?.ToString();
                }
            }

            regPath = GetUninstallKey86(productId);
            using (var subRegKey = baseRegKey.OpenSubKey(regPath))
            {
                return subRegKey?.GetValue("DisplayVersion")?.ToString();
            }
        }

        /// <inheritdoc/>
        public string GetInstalledVersion(Guid productId)
        {
            if (productId == Guid.Empty)
            {
                return GetInstalledVersion((string) null);
            }
            return GetInstalledVersion($"{productId}");
        }

        /// <inheritdoc/>
        public string GetMsiVersion(string msiPathName)
        {
            // The installer is created late-bound from its ProgID; if that ProgID is not
            // registered, GetTypeFromProgID returns null and CreateInstance throws.
            var installerClass = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            var installer = (global::WindowsInstaller.Installer) Activator.CreateInstance(installerClass);
            var database = installer.OpenDatabase(msiPathName, 0);
            var propertiesView = database
                .OpenView("SELECT * FROM Property WHERE Property = 'ProductVersion'");
            try
            {
                propertiesView.Execute(null);

                var propertyRecord = propertiesView.Fetch();
                // StringData is 1-based; field 2 of the fetched row is the property's value column,
                // read directly from the first row returned.
                return propertyRecord.StringData[2];
            }
            finally
            {
                // The view is closed and the three COM objects are released in reverse order of
                // creation, even when Execute, Fetch or the field read throws.
                propertiesView.Close();
                Marshal.ReleaseComObject(propertiesView);
                Marshal.ReleaseComObject(database);
                Marshal.ReleaseComObject(installer);
            }
        }

        private string GetUninstallKey86(string productId)
        {
            return $@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
        }

        private string GetUninstallKey64(string productId)
        {
            return $@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{productId}";
        }
    }
}
