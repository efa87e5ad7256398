/*
 * Drives the client's call list screen against the shared test server. A call is first recorded on
 * the server. The client then signs in over HTTP and registers its panel module from a
 * plugins.config written to a private temporary folder. The list is opened on a shown form. Pump
 * runs the form's message loop until the screen's load has produced the expected row, and Member
 * reads the screen's list through reflection. StartClient sets process-wide client globals, so it
 * has to run before Open, and the finally block closes the modules before the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using Autofac;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contact;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.DependencyInjection;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The desktop client's screens as its module host opens them, signed in to this server.</summary>
    [Collection("Server")]
    public class CallScreensTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// Each test gets a new class instance, so the user name and its temporary folder differ
        /// from every other test and run; "N" formats the GUID as 32 hex digits with no hyphens.
        /// </summary>
        private readonly string _name = "scr" + Guid.NewGuid().ToString("N");

        public CallScreensTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>Signs the client in as the user and registers the screens' modules as the client's plugins.config names them.</summary>
        private void StartClient()
        {
            var connection = new ServerConnection(_server.Client.BaseAddress);
            // The screens read the signed-in user from this global, so it is set from the id the
            // login returns.
            PELDEBEX.Client.Global.Global.LoginUserId = connection.Login(_name, "pw");
            ServerProvider.Server = new ClientImpl(connection);
            var services = new Autofac.ContainerBuilder();
            services.RegisterType<ContactEditService>().As<IContactEditService>();
            ApplicationDependencyInjection.ServiceProvider = new Utils.AutoFacDependencyInjection.ServiceProvider(services);
            // RegisterPlugins runs with the working directory set to a folder that holds only this
            // one-module config, and the directory is put back afterwards.
            var previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), _name)).FullName;
            File.WriteAllText("plugins.config", "<ArrayOfString><string>PELDEBEX.Client.Panel</string></ArrayOfString>");
            ModuleInfoCollection.Init();
            ModuleInfoCollection.RegisterPlugins();
            Environment.CurrentDirectory = previous;
            // The screens' loads return to the window's thread, as under the client's message loop.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The modules are added to this form, so it has to exist and be shown before Open is
            // called.
            PELDEBEX.Client.Global.Global.FrmMain = new Form();
            PELDEBEX.Client.Global.Global.FrmMain.Show();
        }

        /// <summary>The module, shown on the main window.</summary>
        private static T Open<T>(string module) where T : Control
        {
            // Looks the module up by its registered name and creates it; a T that does not match
            // the created type throws InvalidCastException.
            var control = (T)ModuleInfoCollection.InstanceOf()[module].CreateModule();
            PELDEBEX.Client.Global.Global.FrmMain.Controls.Add(control);
            // Adding the control to the shown form and then calling CreateControl gives it a
            // window handle, so handlers that need one can run.
            control.CreateControl();
            return control;
        }

        /// <summary>The value once it is no longer null, while the window's messages run, for up to 30 s.</summary>
        private static T Pump<T>(Func<T> value) where T : class
        {
            // The value is checked before each wait, so a result that is already there returns
            // without pumping; if it is still null after 30 s, a TimeoutException is thrown.
            var end = DateTime.UtcNow.AddSeconds(30);
            T result;
            while ((result = value()) == null && DateTime.UtcNow < end)
            {
                // Runs queued window messages, including the continuations posted through the
                // WindowsFormsSynchronizationContext set in StartClient.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return result ?? throw new TimeoutException();
        }

        /// <summary>
        /// Tries a property of that name, public or not, and falls back to a non-public field; it
        /// returns null when neither exists or the value is null, which Pump treats as not ready
        /// yet.
        /// </summary>
        private static object Member(object target, string name) =>
            target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(target)
            ?? target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(target);

        [Fact]
        public void ACallThatThePhoneSystemReportsShowsInTheCallList()
        {
            var login = _server.Login(_name);
            // The call runs from 45 s before its end to its end and is ANSWERED, so the row should
            // show a duration of 45 and the Answered status.
            var id = (Guid)TicketsTests.CallTakenIn(_server, login, (phoneSystem, extension, end) =>
                phoneSystem.AddCall("call" + _name, extension, "5559876", $"\"Bo\" <{extension}>", end.AddSeconds(-45), end, "ANSWERED"))["id"];

            StartClient();
            try
            {
                // Raising Main_Loading starts the list's load, whose result only arrives once Pump
                // runs the messages.
                var log = Open<Control>("Phone.Modules.ListPanel");
                ((IModule)log).PerformAction("Main_Loading", this, new LoadingEventArgs(null));
                var row = Pump(() => ((IEnumerable<PhoneListView>)Member(log, "ListViews"))?.FirstOrDefault(r => r.Id == id));
                Assert.Equal(45, row.Duration);
                Assert.Equal(PhoneStatus.Answered, row.Status);

            }
            finally
            {
                // Closing the modules and the form lets a later test start the client again on a
                // fresh window.
                ModuleInfoCollection.CloseAllModules();
                PELDEBEX.Client.Global.Global.FrmMain.Dispose();
            }
        }
    }
}
