/*
 * Tells whether Excel or Outlook is installed, and which Outlook release and bitness is present,
 * using only local machine registry lookups through the injected IRegistry. The installed checks
 * read the default value of an App Paths entry. The version probe walks Office version keys from
 * newest to oldest, comparing the Bitness value in the 32-bit and then the 64-bit view, and falls
 * back to plain key existence for the oldest versions. Errors are logged and turned into a false
 * or empty result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Win32
{
    public class OfficeUtils : IOfficeUtils
    {
        private readonly ILogger _logger;
        private readonly IRegistry _registry;

        public OfficeUtils(ILoggerFactory loggerFactory, IRegistry registry)
        {
            _logger = loggerFactory.CreateLogger<OfficeUtils>();
            _registry = registry;
        }

        public bool IsExcelInstalled()
        {
            var regPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\excel.exe";
            return GetAppPath(regPath, "Microsoft Excel");
        }

        public bool IsOutlookInstalled()
        {
            var regPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\outlook.exe";
            return GetAppPath(regPath, "Microsoft Outlook");
        }

        public OutlookVersion GetOutlookVersion()
        {
            // This default, a null Version and BitVersion 0, is what callers get when nothing
            // matches.
            var outlookVersion = new OutlookVersion(null, 0);

            try
            {
                // Maps the version folder under Office to the release label put in the result; the
                // 12.0 and 11.0 entries are used only by the fallback loop.
                var keysDictionary = new Dictionary<string, string>
                {
                    {"16.0", "2016"},
                    {"15.0", "2013"},
                    {"14.0", "2010"},
                    {"12.0", "2007"},
                    {"11.0", "2003"}
                };
                
                var versions = new List<string>();
                versions.Add("16.0"); // Office 2016
                versions.Add("15.0"); // Office 2013
                versions.Add("14.0"); // Office 2010

                // For each version the 32-bit view is tried before the 64-bit view, and the first
                // match ends the search. Example: with only a 32-bit 15.0 install, 16.0 has no
                // Bitness in either view, then 15.0 reads "x86" and the result is ("2013", 32).
                foreach (var version in versions)
                {
                    var regPathOutlook = $@"SOFTWARE\Microsoft\Office\{version}\Outlook";
                    var outlookRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Registry32).OpenSubKey(regPathOutlook);
                    var bitness = outlookRegKey?.GetValue("Bitness")?.ToString();

                    if (bitness.EqualsInvariant("x86"))
                    {
                        outlookVersion = new OutlookVersion(keysDictionary[version], 32);
                        break;
                    }
                    var outlookRegKey64 = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Registry64).OpenSubKey(regPathOutlook);
                    bitness = outlookRegKey64?.GetValue("Bitness")?.ToString();
                    if (bitness.EqualsInvariant("x64"))
                    {
                        outlookVersion = new OutlookVersion(keysDictionary[version], 64);
                        break;
                    }
                }

                // Reached only when no newer version matched; these older versions count as 32-bit
                // whenever their key exists, without reading Bitness.
                if (string.IsNullOrEmpty(outlookVersion.Version))
                {
                    var versions2 = new List<string>();
                    versions2.Add("12.0"); // 2007
                    versions2.Add("11.0"); // 2003

                    foreach (var version in versions2)
                    {
                        var regPathOutlook = $@"SOFTWARE\Microsoft\Office\{version}\Outlook";
                        var outlookRegKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Registry32).OpenSubKey(regPathOutlook);
                        if (outlookRegKey != null)
                        {
                            outlookVersion = new OutlookVersion(keysDictionary[version], 32);
                            break;
                        }
                    }
                }
                return outlookVersion;
            }
            catch (Exception e)
            {
                // A registry error stops the search and returns whatever result was set before it.
                _logger.LogError(e, "GetOutlookVersion - Error getting Outlook version");
                return outlookVersion;
            }
        }

        private bool GetAppPath(string regPath, string resultName)
        {
            try
            {
                _logger.LogDebug("Checking if {AppPath} is installed", resultName);
                // GetValue(null) reads the key's unnamed default value; a missing key or value
                // makes the chain null, so only a non-blank value counts as installed.
                var filePath = _registry.GetBaseKey(RegistryKeyType.LocalMachine).OpenSubKey(regPath)?.GetValue(null)?.ToString();
                if(string.IsNullOrWhiteSpace(filePath))
                {
                    return false;
                }
                
                return true;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Error getting {AppPath} information", resultName);
                return false;
            }
        }
    }
}
