/*
 * Decides whether a requested framework level is present. It reads the Release value under the NDP
 * v4 Full key of the local machine and compares it with a minimum taken from a fixed table.
 * Registry access goes through the injected IRegistry.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Win32
{
    public class DotNetUtils : IDotNetUtils
    {
        private readonly Dictionary<int, int> _installedVersions;
        private readonly ILogger _logger;
        private readonly IRegistry _registry;

        public DotNetUtils() : this(Common.AppLogger.LoggerFactory, new RegistrySystem())
        {
        }

        public DotNetUtils(ILoggerFactory loggerFactory, IRegistry registry)
        {
            // Keys are the numbers callers pass to IsInstalled, and values are the lowest Release
            // that satisfies them; a number absent from the table is reported as not installed.
            _installedVersions = new Dictionary<int, int>
            {
                {48, 528040},
                {472, 461808},
                {471, 461308},
                {470, 460798},
                {462, 394802},
                {461, 394254},
                {460, 393295},
                {452, 379893},
                {451, 378675},
                {450, 378389}
            };

            _logger = loggerFactory.CreateLogger<DotNetUtils>();
            _registry = registry;
        }

        public bool IsInstalled(int version)
        {
            var dotNetRegKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";
            using var baseKey = _registry.GetBaseKey(RegistryKeyType.LocalMachine, RegistryScope.Default);
            using var ndpKey = baseKey.OpenSubKey(dotNetRegKey);
            if (ndpKey == null)
            {
                _logger.LogError("NET 4+ not installed.");
            }
            if (ndpKey == null || ndpKey.GetValue("Release") == null)
            {
                return false;
            }
            // Check Version
            if (!_installedVersions.TryGetValue(version, out var release))
            {
                return false;
            }
            
            // The check is a threshold: with Release 461808, IsInstalled(472) and IsInstalled(471)
            // are true and IsInstalled(48) is false.
            return (int)ndpKey.GetValue("Release") >= release;
        }
    }
}
