/*
 * Each test gets its own temp folder with a copy of the company file, whose path is published
 * through a process-wide environment variable; Dispose clears the variable and deletes the folder.
 * The settings tests create the config service over settings.json in that folder, and several
 * fresh instances read it to show what was persisted. The token and login tests build TokenManager
 * and LoginValidator on a live config service and check that later Set calls take effect without
 * rebuilding them. The tray-window tests build the form from a Spring XML context written into the
 * same folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Spring.Context.Support;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Tests
{
    /// <summary>
    /// The tray window and the rules the agent's jobs rest on: its settings file, its tokens and its
    /// access check against the QuickBooks company.
    /// </summary>
    public class AgentRuleTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so every test gets a different folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "qbrules-" + Guid.NewGuid().ToString("N"));
        private readonly string _company;

        public AgentRuleTests()
        {
            Directory.CreateDirectory(_folder);
            _company = Path.Combine(_folder, "Company.qbxml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Company.qbxml"), _company);
            // Tests that delete the company file delete this copy, never the fixture in the output
            // folder.
            Environment.SetEnvironmentVariable("QBFC13LIB_COMPANY_FILE", _company);
        }

        public void Dispose()
        {
            // Cleared before the folder goes so no later code sees a path to a deleted file.
            Environment.SetEnvironmentVariable("QBFC13LIB_COMPANY_FILE", null);
            Directory.Delete(_folder, true);
        }

        private string Settings => Path.Combine(_folder, "settings.json");

        [Fact]
        public void SettingsFileGetsItsDefaultsAndKeepsWhatIsSet()
        {
            // The first Get runs with no file present; the assertions require default port 8085
            // and a 6–8 character access id, and the second instance reading the same id shows the
            // defaults were written to disk.
            var first = new QuickBooksDesktopWebConfigService(Settings).Get();
            Assert.Equal(8085, first.Port);
            Assert.InRange(first.AccessId.Length, 6, 8);
            Assert.Equal(first.AccessId, new QuickBooksDesktopWebConfigService(Settings).Get().AccessId);

            // A change made through Set must be visible to a brand-new service reading the same
            // file.
            var service = new QuickBooksDesktopWebConfigService(Settings);
            var config = service.GetConfigableConfig();
            config.AccessId = "changed1";
            service.Set(config);
            Assert.Equal("changed1", new QuickBooksDesktopWebConfigService(Settings).Get().AccessId);
        }

        [Fact]
        public void SettingsFileThatDoesNotParseIsKept()
        {
            // The value after AccessID has no closing quote, so the text is not valid JSON.
            const string broken = "{\"Port\":\"8085\",\"AccessID\":\"changed1,\"TokenKey\":\"key12345\"}";
            File.WriteAllText(Settings, broken);

            Assert.ThrowsAny<Exception>(() => new QuickBooksDesktopWebConfigService(Settings).Get());
            // Get throws, and the file must stay byte-for-byte the same rather than being replaced
            // by defaults.
            Assert.Equal(broken, File.ReadAllText(Settings));
        }

        [Fact]
        public async Task TokensPassOnlyUnchangedAndSignedWithTheCurrentKey()
        {
            var service = new QuickBooksDesktopWebConfigService(Settings);
            var tokens = new TokenManager(service);
            // The token has dot-separated parts; the checks below show that a replaced first part,
            // a single part, or null are all rejected.
            var token = await tokens.GenerateToken("any");
            Assert.True(tokens.CheckToken(null, token));

            var parts = token.Split('.');
            Assert.False(tokens.CheckToken(null, TokenManager.Base64Encode("other") + "." + parts[1]));
            Assert.False(tokens.CheckToken(null, parts[0]));
            Assert.False(tokens.CheckToken(null, null));

            // Cast to the concrete type because TokenKey is set on it.
            var config = (QuickBooksDesktopWebConfig)service.GetConfigableConfig();
            config.TokenKey = "a-new-key";
            service.Set(config);
            // The same TokenManager now rejects the earlier token, so the key is read when the
            // token is checked.
            Assert.False(tokens.CheckToken(null, token));
        }

        [Fact]
        public async Task LoginTakesANewAccessIdWhileTheAgentRuns()
        {
            var service = new QuickBooksDesktopWebConfigService(Settings);
            var login = new LoginValidator(new LoginRepository(service));
            var old = service.Get().AccessId;
            // Validate returns the accepted user name, and null on rejection.
            Assert.Equal(old, await login.Validate(new Dictionary<string, string> { ["UserName"] = old }));

            var config = service.GetConfigableConfig();
            config.AccessId = "changed2";
            service.Set(config);
            Assert.Equal("changed2", await login.Validate(new Dictionary<string, string> { ["UserName"] = "changed2" }));
            Assert.Null(await login.Validate(new Dictionary<string, string> { ["UserName"] = old }));
        }

        [Fact]
        public void AccessCheckPassesOnlyWhileTheCompanyFileOpens()
        {
            Assert.True(new CheckService().CheckAccess());
            File.Delete(_company);
            // With the copied company file deleted, a new CheckService must report no access.
            Assert.False(new CheckService().CheckAccess());
        }

        private QuickBooksDesktopSyncServer OpenTrayWindow()
        {
            // Registers the config service with the test's settings path and a CheckService; the
            // form's constructor dependencies are autowired from these.
            File.WriteAllText(Path.Combine(_folder, "objects.xml"),
                "<objects xmlns='http://www.springframework.net' default-autowire='constructor'>" +
                $"<object id='config' type='{typeof(QuickBooksDesktopWebConfigService).AssemblyQualifiedName}'><constructor-arg value='{Settings}'/></object>" +
                $"<object id='check' type='{typeof(CheckService).AssemblyQualifiedName}'/></objects>");
            return new QuickBooksDesktopSyncServer(new XmlApplicationContext(Path.Combine(_folder, "objects.xml")));
        }

        [Fact]
        public void TrayWindowShowsTheAccessId()
        {
            using (var window = OpenTrayWindow())
            {
                window.Show();
                // Pumps pending messages so load-time handlers fill the text box before it is
                // read.
                Application.DoEvents();
                var accessId = new QuickBooksDesktopWebConfigService(Settings).Get().AccessId;
                // Looks the text box up by control name among the form's direct children.
                Assert.Equal(accessId, window.Controls["textBoxKeyForSync"].Text);
            }
        }

        [Fact]
        public void TrayWindowAsksAgainWhileTheCompanyCannotBeOpenedAndClosesOnCancel()
        {
            File.Delete(_company);
            string caption = null;
            using (var window = OpenTrayWindow())
            using (var timer = new Timer { Interval = 200 })
            {
                // A Windows Forms timer ticks on the UI thread, so it still fires inside a modal
                // dialog's message loop; it finds the first modal form other than the window,
                // records its caption and cancels it.
                timer.Tick += (sender, args) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != window && f.Modal);
                    if (box == null) return;
                    caption = box.Text;
                    box.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // Cancel closes and disposes the window while it is still being shown.
                Record.Exception(() => window.Show());
                Assert.True(window.IsDisposed);
            }
            // The dialog that appears must be captioned "Check".
            Assert.Equal("Check", caption);
        }
    }
}
