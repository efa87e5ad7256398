/*
 * Launches the desktop client by setting up logging from an embedded resource and fixing the
 * working directory. It then applies Windows Forms defaults, runs the startup hook and blocks in
 * the main form's message loop.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Deploy.ClientDownload;

namespace Launcher
{
    internal static class AppHost
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main()
        {
            // Runs first so the shared logger factory is set before any later step logs.
            ConfigureLogging();
            // Relative file paths then resolve against the executable's folder rather than the
            // launch folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Initialization.StartupHooks.Initialize();
            Application.Run(new FrmMain());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ConfigureLogging()
        {
            string configContent = PELDEBEX.Deploy.ClientDownload.Properties.Resources.Log4net;

            var log4NetSettings = new apache.log4net.Extensions.Logging.Log4NetSettings
            {
                ConfigXmlContent = configContent,
            };
            Microsoft.Extensions.Logging.ILoggerFactory loggerFactory = new Microsoft.Extensions.Logging.LoggerFactory().AddLog4Net(log4NetSettings);

            PELDEBEX.Utils.Common.AppLogger.LoggerFactory = loggerFactory;
        }
    }
}
