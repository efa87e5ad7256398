/*
 * Runs a background loop that calls the audio-visual service's Process about every 15 seconds, but
 * only once both PBX user name and password in the configuration are non-blank. Start creates and
 * starts the thread that runs Run, and Stop aborts that same thread and waits for it to end. The
 * thread handle is the only state the two share. Ordinary errors are logged and followed by a
 * sleep so the loop keeps going. A thread abort is the only way the loop stops.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Threading;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AudioVisualMonitor : IMonitor
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IAudioVisualService _Service;

        private readonly IAudioVisualConfiguration _Configuration;

        private readonly TimeSpan _MonitorTimeSpan;

        private Thread _MonitorThread;


        public AudioVisualMonitor(IAudioVisualService audioVisualService, IAudioVisualConfiguration audioVisualConfiguration)
        {
            _MonitorTimeSpan = TimeSpan.FromSeconds(15);
            _Service = audioVisualService;
            _Configuration = audioVisualConfiguration;
        }

        public void Start()
        {
            // As a background thread, it does not keep the process alive at shutdown.
            _MonitorThread = new Thread(Run) { Name = "AudioVisualMonitor", IsBackground = true };
            _MonitorThread.Start();
            Logger.LogDebug("AudioVisualMonitor Started");
        }

        public void Stop()
        {
            if ((_MonitorThread != null) && _MonitorThread.IsAlive)
            {
                _MonitorThread.Abort();
                _MonitorThread.Join();
            }
        }

        public void Run()
        {
            while (true)
            {
                try
                {
                    Logger.LogDebug($"Monitoring AudioVisual.");

                    // The credentials are read again on every pass, so values set after Start are
                    // picked up on the next cycle without restarting.
                    if (string.IsNullOrWhiteSpace(_Configuration.PBXUserName) ||
                        string.IsNullOrWhiteSpace(_Configuration.PBXPassword))
                    {
                        Logger.LogInformation("Configuration not set");
                        Thread.Sleep(_MonitorTimeSpan);
                        continue;
                    }

                    _Service.Process();

                    // The wait comes after Process, so the 15 seconds run from the end of one pass
                    // to the start of the next.
                    Thread.Sleep(_MonitorTimeSpan);

                    Logger.LogDebug($"Monitored AudioVisual.");
                }
                catch (ThreadAbortException exception)
                {
                    // ResetAbort stops the abort from being re-raised when the catch block ends,
                    // and break then leaves the loop.
                    Thread.ResetAbort();
                    Logger.LogError(exception, "Error while aborting monitor.");
                    break;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception, "Error while monitoring.");
                    // Waiting after a failure keeps a Process call that keeps failing from being
                    // retried in a tight loop.
                    Thread.Sleep(_MonitorTimeSpan);
                }
            }
        }
    }
}
