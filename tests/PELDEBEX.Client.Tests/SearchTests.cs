using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The search screen and the saved searches from the client's start: search by keyword and by condition.</summary>
    [Collection("Server")]
    public class SearchTests
    {
        private readonly ServerFixture server;

        public SearchTests(ServerFixture server)
        {
            this.server = server;
        }

        private static IEnumerable<Control> Descendants(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static T Named<T>(Control root, string name) where T : Control => Descendants(root).OfType<T>().First(c => c.Name == name);

        [Fact]
        public void AUserFindsANoteByKeywordAndByCondition()
        {
            var user = "search" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var word = "kiwi" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var login = server.Login(user);
            server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = "Budget " + word }.ToString());
            var indexer = server.Host.Context.GetObject<ServerCluster.Index.IndexBuilder>("IndexBuilder");
            IList<string> byKeyword = null, byCondition = null;
            var busy = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var signIn = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                if (signIn != null)
                {
                    Named<TextBox>(signIn, "txtUser").Text = user;
                    Named<TextBox>(signIn, "txtPassword").Text = "pw";
                    Named<Button>(signIn, "btnOK").PerformClick();
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null || busy) return;
                busy = true;
                timer.Stop();
                try
                {
                    var search = (Control)main.ShowScreen("Search.Modules.Search");
                    Named<TextBox>(search, "txtKeywords").Text = word;
                    var results = Named<ListBox>(search, "lstResults");
                    for (var i = 0; i < 100 && results.Items.Count == 0; i++)
                    {
                        indexer.Index(ResultType.Note);
                        Named<Button>(search, "btnSearch").PerformClick();
                    }
                    byKeyword = results.Items.Cast<string>().ToList();

                    Named<TextBox>(search, "txtKeywords").Text = "";
                    Named<Button>(search, "btnAdd").PerformClick();
                    var query = Descendants(search).OfType<CtrlQuery>().Single();
                    query.Condition = new Condition { Type = ResultType.Note, Field = FieldNames.IndexFields.Subject, Operator = RelationalOperator.BeginWith, Value = word };
                    Named<Button>(search, "btnSearch").PerformClick();
                    byCondition = results.Items.Cast<string>().ToList();
                }
                finally
                {
                    main.Close();
                }
            };
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();

            Assert.Equal(new[] { "Note: Budget " + word }, byKeyword);
            Assert.Equal(new[] { "Note: Budget " + word }, byCondition);
        }
    }
}
