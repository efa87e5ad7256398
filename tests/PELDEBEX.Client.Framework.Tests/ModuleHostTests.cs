/*
 * Tests the module host's registry of module types as the client starts it. Each test gets a fresh
 * temporary folder made the current directory, holding a plugins.config that names this test
 * assembly, so Init and then RegisterPlugins find the three modules declared here through their
 * Module attributes; Dispose closes all modules and restores the directory. The tests create
 * modules through their info entries and check parenting to the default module, instance counts,
 * the single-instance rule, disposal with a parent or when a dialog closes, and the empty info
 * given for an unknown name.
 */
using System;
using System.IO;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using Xunit;

namespace PELDEBEX.Client.Framework.Tests
{
    [Module("Tests.Modules.Echo")]
    public class EchoModule : BaseClass
    {
        /// <summary>
        /// The Echo action hands back the event args it was given, so a test can check by identity
        /// that it ran.
        /// </summary>
        public EchoModule() => AddSupportedAction("Echo", (key, sender, e) => e);

        public EchoModule(ConstructorParam param) : this() => Param = param.Parameter;

        public object Param { get; }
    }

    /// <summary>
    /// AllowMultipleInstances lets several of these live at once; Echo, declared without it,
    /// refuses a second instance.
    /// </summary>
    [Module("Tests.Modules.Many", AllowMultipleInstances = true)]
    public class ManyModule : BaseClass
    {
    }

    [Module("Tests.Modules.Dialog")]
    public class DialogModule : BaseForm
    {
    }

    /// <summary>The module host started the way the client starts it: Init, then RegisterPlugins reading plugins.config.</summary>
    public class ModuleHostTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and restores
        /// the directory it found.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly string directory = Path.Combine(Path.GetTempPath(), "modulehost-" + Guid.NewGuid().ToString("N"));

        public ModuleHostTests()
        {
            Directory.CreateDirectory(directory);
            // The config is a serialized string array of assembly names; naming this test assembly
            // is what brings the modules above into the registry.
            File.WriteAllText(Path.Combine(directory, "plugins.config"),
                "<ArrayOfString><string>" + typeof(EchoModule).Assembly.GetName().Name + "</string></ArrayOfString>");
            // The current directory is switched before Init and RegisterPlugins, so plugins.config
            // is looked up in the new folder.
            Environment.CurrentDirectory = directory;
            ModuleInfoCollection.Init();
            ModuleInfoCollection.RegisterPlugins();
        }

        public void Dispose()
        {
            // Closing all modules first keeps one test's instances from counting against the next.
            ModuleInfoCollection.CloseAllModules();
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(directory, true);
        }

        [Fact]
        public void ModuleNamedInPluginsConfigIsCreatedAndRunsAnAction()
        {
            IModule created = null;
            // The handler on the default module records the module announced by MODULE_CREATED and
            // returns the args unchanged.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("MODULE_CREATED", (key, sender, e) =>
            {
                created = ((ModuleCreatedEventArgs)e).Module;
                return e;
            });

            var module = ModuleInfoCollection.InstanceOf()["Tests.Modules.Echo"].CreateModule();
            var args = new EventArgs();

            Assert.IsType<EchoModule>(module);
            Assert.Same(args, module.PerformAction("Echo", this, args));
            Assert.Same(module, created);
            Assert.Same(ModuleInfoCollection.DefaultModule, module.ParentModule);
            Assert.Contains(module, ModuleInfoCollection.DefaultModule.GetAllChildModules());
        }

        [Fact]
        public void SingleInstanceModuleRefusesASecondInstanceUntilTheFirstIsDisposed()
        {
            var info = ModuleInfoCollection.InstanceOf()["Tests.Modules.Echo"];
            var first = info.CreateModule(true);

            // While the first Echo instance lives, another CreateModule throws; disposing it must
            // bring the count to zero and allow a new one.
            Assert.Throws<ApplicationException>(() => info.CreateModule());
            Assert.Same(first, info.PrimaryModule);

            first.Dispose();
            Assert.Equal(0, info.NumItems);
            Assert.NotNull(info.CreateModule());
        }

        [Fact]
        public void MultipleInstanceModulesAreCountedAndDisposedWithTheirParent()
        {
            var info = ModuleInfoCollection.InstanceOf()["Tests.Modules.Many"];
            var parent = ModuleInfoCollection.InstanceOf()["Tests.Modules.Echo"].CreateModule();
            info.CreateModule(parent);
            info.CreateModule(parent);

            Assert.Equal(2, info.NumItems);
            // Three modules in all: the Echo parent and its two Many children; disposing the
            // parent must take the children with it.
            Assert.Equal(3, ModuleInfoCollection.CountAllModules());

            parent.Dispose();
            Assert.Equal(0, ModuleInfoCollection.CountAllModules());
        }

        [Fact]
        public void FormModuleShownAsADialogIsDisposedAndUnregisteredWhenClosed()
        {
            PELDEBEX.Client.Global.Global.FrmMain = new System.Windows.Forms.Form();
            var info = ModuleInfoCollection.InstanceOf()["Tests.Modules.Dialog"];
            var module = info.CreateModule();

            // Setting DialogResult closes the modal form; once closed, the module is expected to
            // be disposed and its count back to zero.
            var result = Ui.Drive<DialogModule, System.Windows.Forms.DialogResult>(
                () => module.ShowUI(true, null),
                form => form.DialogResult = System.Windows.Forms.DialogResult.OK);

            Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
            Assert.True(module.IsModuleDisposed);
            Assert.Equal(0, info.NumItems);
        }

        [Fact]
        public void UnknownModuleNameGivesTheEmptyInfo()
        {
            // An unknown name gives an info with an empty name and no items instead of throwing.
            var info = ModuleInfoCollection.InstanceOf()["Tests.Modules.Missing"];

            Assert.Equal(string.Empty, info.Name);
            Assert.Equal(0, info.NumItems);
        }
    }
}
