using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Utils.LogProvider;

namespace PELDEBEX.Client
{
    /// <summary>
    /// The desktop client's start: settings (Client.yml beside the program), logging, the sign-in window (the
    /// server's address from "--Server", else the setting "Server"), then the module host (the Outlook manager's and sync's services, the modules of the
    /// assemblies in plugins.config, a primary instance of each module that runs without a window) and the main
    /// window until it is closed.
    /// </summary>
    public static class Program
    {
        /// <summary>The modules that run from the start, by the end of their names, in the order they are created.</summary>
        private static readonly string[] StartModules =
        {
            ".Modules.Global", ".Editor", ".ReplyEditor", ".Reminder", "Background.Modules.BackgroundManager", "Outlook.Modules.OutlookSync",
            "Calendar.Main.Modules.Storage", "Calendar", "Calendar.Modules.Main", "Calendar.Modules.Note"
        };

        [STAThread]
        public static void Main(string[] args)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var configuration = GlobalConfigurationUtils.InitConfiguration(typeof(Program).Assembly, null, "Client.yml");
            LogProviderUtils.InitLogging(configuration);
            Application.EnableVisualStyles();

            var server = Array.IndexOf(args, "--Server");
            using (var login = new FrmLogin(server >= 0 && server + 1 < args.Length ? args[server + 1] : configuration["Server"]))
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }

            ModuleInfoCollection.Init();
            var builder = new ContainerBuilder();
            builder.RegisterInstance(AppLogger.LoggerFactory);
            builder.AddOutlookManagerDependency();
            builder.AddOutlookSyncDependency();
            builder.RegisterType<Framework.Contact.ContactEditService>().As<Framework.Contact.IContactEditService>();
            ApplicationDependencyInjection.ServiceProvider = new Utils.AutoFacDependencyInjection.ServiceProvider(builder);
            ModuleInfoCollection.RegisterPlugins();
            foreach (var info in ModuleInfoCollection.InstanceOf().GetAllModuleInfos()
                         .Select(m => (Info: m, Order: Array.FindIndex(StartModules, m.Name.EndsWith)))
                         .Where(m => m.Order >= 0).OrderBy(m => m.Order).Select(m => m.Info))
            {
                info.CreateModule(true);
            }
            // The background manager's threads wait for its Start action.
            Actions.PerformAction("Background.Modules.BackgroundManager", "Start", null, EventArgs.Empty);
            ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("login.form.ready", null, EventArgs.Empty);

            Application.Run(new FrmMain());
        }
    }
}
