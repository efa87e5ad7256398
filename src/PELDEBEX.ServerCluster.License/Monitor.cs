/*
 * A process-wide singleton that owns the ILicenseFile and reacts when the license file changes on
 * disk. InstanceOf creates it once, and Instance throws until that has happened. StartMonitor
 * watches the base directory, loads the license and schedules a daily timer. An edit reloads the
 * license and has the client license manager assign new features and drop invalid ones, while
 * deleting or renaming the file kills the process.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using System.Diagnostics;
using System.Threading;

namespace PELDEBEX.ServerCluster.License
{
    public class Monitor
    {
        private static readonly ILogger Logger;

        static Monitor()
        {
            Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        private static Monitor _instance;

        public static Monitor Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new ArgumentNullException(nameof(Instance));
                }

                return _instance;
            }
        }

        private static readonly object _syncRoot = new object();

        public static Monitor InstanceOf(ILicenseFile licenseFile, IClientLicenseManager clientLicenseManager)
        {
            lock (_syncRoot)
            {
                // The first caller's arguments win. Later calls return the existing instance and
                // ignore the arguments they pass.
                return _instance ?? (_instance = new Monitor(licenseFile, clientLicenseManager));
            }
        }

        private readonly ILicenseFile _licenseFile;
        private readonly IClientLicenseManager _clientLicenseManager;

        private Monitor(ILicenseFile licenseFile, IClientLicenseManager clientLicenseManager)
        {
            _licenseFile = licenseFile;
            _clientLicenseManager = clientLicenseManager;
        }

        public LicenseFileItem LicenseFileItem => _licenseFile.LicenseFileItem;

        public void StartMonitor()
        {
            try
            {
                // If Init throws, the catch below logs it, and neither the load nor the timer
                // happens.
                Init();

                _licenseFile.LoadLicense(PELDEBEXLicenseMessage.ANA_VANTAGE);

                TimerCallback timerCallback = sync;
                TimeSpan delay = TimeSpan.FromSeconds(5);
                TimeSpan period = TimeSpan.FromDays(1);
                // Calls sync 5 seconds after start and then once a day. The Timer reference is not
                // kept.
                _ = new Timer(timerCallback, null, delay, period);
            }
            catch(Exception e)
            {
                Logger.LogError(e, "StartMonitor");
            }
        }

        private void Init()
        {
            FileSystemWatcher watcher = new FileSystemWatcher
            {
                Path = AppDomain.CurrentDomain.BaseDirectory,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite
                               | NotifyFilters.LastAccess,
                Filter = _licenseFile.LicenseFilename
            };
            watcher.Changed += fileSystemWatch_Changed;
            watcher.Deleted += fileSystemWatch_Deleted;
            watcher.Renamed += WatcherOnRenamed;
            watcher.EnableRaisingEvents = true;
        }

        private void WatcherOnRenamed(object sender, RenamedEventArgs e)
        {
            Logger.LogDebug("Renamed");
            ForceClose();
        }

        private void fileSystemWatch_Changed(object sender, FileSystemEventArgs e)
        {
            Logger.LogInformation("File system watch on changed: " + e.ChangeType);
            // The pause lets the writer finish before the file is reread. Changed can fire more
            // than once for a single save, and each event triggers a reload.
            Thread.Sleep(TimeSpan.FromSeconds(2));
            _licenseFile.LoadLicense(PELDEBEXLicenseMessage.ANA_VANTAGE);            

            // Runs after the reload so the manager works from the new LicenseFileItem, with new
            // features assigned before invalid ones are removed.
            _clientLicenseManager.AssignNewFeatures();
            _clientLicenseManager.RemoveInvalidLicenseAndFeature();

        }

        private void fileSystemWatch_Deleted(object sender, FileSystemEventArgs e)
        {
            Logger.LogInformation("File system watch on deleted: " + e.ChangeType);

            ForceClose();
        }

        private static void ForceClose()
        {
            // Ends the process at once, without a normal shutdown.
            Process.GetCurrentProcess()
            .Kill();
        }

        private void sync(object state)
        {
        }
    }
}
