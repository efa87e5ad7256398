/*
 * Starts the Outlook-side client process. It sets the working directory, exits if another process
 * with the same name is running, and loads configuration and logging. It then reads an optional
 * port and debug flag from the arguments and, outside debug mode, takes a named mutex as a second
 * single-instance guard. After that it builds the Autofac container, clears temporary files, opens
 * the Redemption RDO session and starts the local Web API, then runs FrmMain until the form closes
 * and stops the Web API. The container must be built before the file cleanup and the Web API
 * start, because both resolve services from ApplicationDependencyInjection.ServiceProvider.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.AutoFacDependencyInjection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Utils.LogProvider;
using PELDEBEX.Utils.Redemption;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    public static class OutlookProgram
    {
        private static ILogger _logger;
        /// <summary>
        /// Keeping the mutex in a static field keeps it reachable for the life of the process, so
        /// the named mutex stays owned while the form runs.
        /// </summary>
        private static Mutex _instanceMutex;

        /// <summary>
        /// On .NET Framework, HandleProcessCorruptedStateExceptions lets the outer catch also
        /// receive corrupted-state exceptions such as access violations.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public static void Start(string[] args)
        {
            try
            {
                // Relative paths then resolve against the application folder, whatever directory
                // the process was launched from.
                System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // 已启动即退出
                if (ProgramRuning())
                {
                    return;
                }

                // Logging is initialised inside InitConfiguration, so the logger can only be
                // created after it; until then _logger is null, hence the null-conditional call in
                // the outer catch.
                InitConfiguration();

                _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
                _logger.LogInformation("当前进程创建-{OsBit}位", IntPtr.Size == 8 ? 64 : 32);
                // Caps both worker and I/O completion threads at four; if four is below the
                // processor count, the call fails and the limits stay unchanged.
                ThreadPool.SetMaxThreads(4, 4);

                // Example: args {"-p","9000"} stops the loop at i = 0, and 0 < 1 moves i to 1,
                // which parses as 9000. If "-p" is absent or is the last argument, i never falls
                // below Length - 1 and 8086 stays.
                var port = 8086;
                if (args != null)
                {
                    int i;
                    for (i = 0; i < args.Length; i++)
                    {
                        if (StringUtils.EqualsInvariant(args[i], @"-p"))
                        {
                            break;
                        }
                    }
                    if (i < (args.Length - 1))
                    {
                        i++;
                        // Out-of-range or non-numeric values are ignored silently; 8000 is
                        // accepted and 65535 is not.
                        if (int.TryParse(args[i], out var parsePort) && parsePort >= 8000 && parsePort < 65535)
                        {
                            port = parsePort;
                        }
                    }
                }

                // The "-debug" flag expects a value after it, e.g. "-debug true"; bool.TryParse
                // accepts "true" or "false" in any case.
                var isDebug = false;
                if (args != null)
                {
                    int i;
                    for (i = 0; i < args.Length; i++)
                    {
                        if (StringUtils.EqualsInvariant(args[i], @"-debug"))
                        {
                            break;
                        }
                    }
                    if (i < (args.Length - 1))
                    {
                        i++;
                        if (bool.TryParse(args[i], out var parseResult))
                        {
                            isDebug = parseResult;
                        }
                    }
                }

                // Debug mode skips only this mutex check; the process-name check in ProgramRuning
                // still applies.
                if (!isDebug)
                {
                    // With initiallyOwned true, createNew is false when the mutex name already
                    // exists, even if this thread acquired it.
                    _instanceMutex = new Mutex(true, OutlookAgentInstanceConstants.AgentMutextName, out var createNew);
                    if (!createNew)
                    {
                        _logger.LogWarning("当前进程已运行，退出");
                        return;
                    }
                }

                // A container failure is fatal: it is logged, shown to the user, and startup ends.
                try
                {
                    InitApplicationDependencies();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, @"初始化依赖注入出错");
                    MessageBox.Show(@"初始化依赖注入出错", @"出错啦", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Cleanup has no local try, so a failure here falls to the outer catch and ends
                // startup.
                CleanTempFiles();

                try
                {
                    // An RDO failure is only logged; startup continues without the session.
                    RedemptionLoader.InitRdoSession();
                }
                catch (Exception exception)
                {
                    _logger.LogError(exception, "初始化RDO会话失败");
                }

                _logger.LogInformation("启动WebApi服务-端口{Port}", port);

                try
                {
                    ApplicationDependencyInjection.ServiceProvider.GetService<IWebApiService>().Start(port);
                }
                catch (Exception ex)
                {
                    var msg = "初始化WebApi出错," + ex.Message;
                    _logger.LogError(ex, @"初始化WebApi出错");
                    MessageBox.Show(msg, @"出错啦", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                _logger.LogInformation("开始显示Outlook端主界面");

                var serviceProvider = ApplicationDependencyInjection.ServiceProvider;
                var processManageService = serviceProvider.GetService<IProcessManageService>();

                var frmMain = new FrmMain();
                // Set before Application.Run so that ProcessStatusService can marshal calls onto
                // this form.
                Global.MainForm = frmMain;
                // Cancellation callbacks run on the thread that cancels, so Close is marshalled to
                // the UI thread; closing the form makes Application.Run return.
                processManageService.Token.Register(() => { frmMain.Invoke(new Action(() => frmMain.Close())); });

                // Blocks this thread in the message loop until frmMain closes.
                Application.Run(frmMain);

                serviceProvider.GetService<IWebApiService>().Stop();

                _logger.LogInformation(@"退出程序");
            }
            catch (Exception frmEx)
            {
                // The message box comes before logging; _logger may still be null if the failure
                // occurred before it was created.
                MessageBox.Show(@"启动进程发生错误，消息为：" + frmEx.Message + @"，错误请联系技术人员");
                _logger?.LogError(frmEx, @"加载进程发生错误");
            }
        }

        private static void CleanTempFiles()
        {
            ApplicationDependencyInjection.ServiceProvider.GetService<IFileInfoService>().CleanAllFiles();
        }

        /// <summary>
        /// Both registrations read the static ServiceProvider when a component resolves them, not
        /// when registered, so assigning it at the end still satisfies them.
        /// </summary>
        private static void InitApplicationDependencies()
        {
            var containerBuilder = new ContainerBuilder();
            containerBuilder.Register<IExtendServiceProvider>(context => ApplicationDependencyInjection.ServiceProvider)
                .As<IExtendServiceProvider>();
            containerBuilder.Register<IExtendServiceProvider>(context => ApplicationDependencyInjection.ServiceProvider)
                .As<IServiceProvider>();

            InitWebApiDependencies.Init(containerBuilder);
            InitRedemptionDependencies.Init(containerBuilder);
            InitOutlookDependencies.Init(containerBuilder);

            ApplicationDependencyInjection.ServiceProvider =
                new Utils.AutoFacDependencyInjection.ServiceProvider(containerBuilder);
        }

        private static void InitConfiguration()
        {
            var assembly = typeof(OutlookProgram).Assembly;
            // Here the namespace becomes "PELDEBEX.Client.Outlook.Config", which is passed with
            // this assembly and the name "Outlook".
            var nameSpace = typeof(OutlookProgram).Namespace + @".Config";
            GlobalConfigurationUtils.InitConfiguration(assembly, nameSpace, @"Outlook");
            LogProviderUtils.InitLogging(null);
        }

        /// <summary>
        /// Returns true if any process with the current process name has a different Id; the
        /// current process itself is excluded.
        /// </summary>
        private static bool ProgramRuning()
        {
            var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            var processes =
                System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (var process in processes)
            {
                if (process.Id != currentProcess.Id)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
