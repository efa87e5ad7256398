using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The navigator in the main window: the server's categories, companies, contacts and projects, and a chosen company's new-item entries, content tabs and items in the list screen.</summary>
    [Collection("Server")]
    public class NavigatorTests : ClientRun
    {
        public NavigatorTests(ServerFixture server) : base(server)
        {
        }

        private static IList<string> Listed(Control panel) =>
            Descendants(panel).OfType<ListView>().First().Items.Cast<ListViewItem>().Select(i => i.Text).ToList();

        /// <summary>Opens the navigator's related-entities menu on its toolbar and clicks its first entry; hands back the
        /// kind of the related entities' panel then shown beside the chosen ones.</summary>
        private static EntityType? ShowRelated(CtrlBusinessPanel navigator)
        {
            var entities = navigator.EntityList;
            var menu = entities.Controls.OfType<DevExpress.XtraBars.BarDockControl>().SelectMany(d => d.Controls.OfType<ToolStrip>()).SelectMany(t => t.Items.OfType<ToolStripDropDownButton>()).FirstOrDefault();
            menu?.ShowDropDown();
            menu?.DropDownItems.Cast<ToolStripItem>().FirstOrDefault(i => i.Available)?.PerformClick();
            return entities.IfVisible(entities.RightPanel) ? entities.RightPanel.PanelEntityType : (EntityType?)null;
        }

        [Fact]
        public void NavigatorListsTheServersEntitiesAndAChosenCompanysUnlicensedEntries()
        {
            var user = "nav" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            JObject Make(string uri, object body) => server.Call(login, HttpMethod.Post, uri, JToken.FromObject(body).ToString());
            var made = new Dictionary<EntityType, string[]>
            {
                [EntityType.Category] = new[] { "Cat A " + user, "Cat B " + user },
                [EntityType.Company] = new[] { "Co A " + user, "Co B " + user },
                [EntityType.Contact] = new[] { "Ann " + user, "Bob " + user },
                [EntityType.Project] = new[] { "Proj A " + user, "Proj B " + user }
            };
            var companies = made[EntityType.Company].Select(name => (string)Make("api/Company", new { Name = name })["id"]).ToList();
            foreach (var name in made[EntityType.Category])
                Make("api/Service/PELDEBEX.ServerCluster.Module.ICategoryDao/Save", new[] { new { Name = name, Path = name } });
            foreach (var name in made[EntityType.Contact])
                Make("api/Contact", new { FirstName = name.Split(' ')[0], LastName = user });
            foreach (var name in made[EntityType.Project])
                Make("api/Service/PELDEBEX.ServerCluster.Module.IProjectService/Save", new[] { new { Name = name } });
            foreach (var subject in new[] { "Call " + user, "Visit " + user })
                Make("api/Note", new { Subject = subject, CompanyIds = new[] { companies[0] } });

            // The note list shows all dates, whatever range an earlier run left in the client's settings.
            Config.ItemList.Note.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);
            var listed = new Dictionary<EntityType, IList<string>>();
            IList<ItemType> newItems = null, contentItems = null;
            IList<string> notes = null;
            EntityType? related = null;
            Control atFirstRow = null, firstRowList = null;
            Run(user, main =>
            {
                var navigator = Descendants(main).OfType<CtrlBusinessPanel>().Single();
                if (listed.Count == 0)
                {
                    // The company list shown at the start: what the window shows at its first row's middle.
                    var list = Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First();
                    var row = list.Items[0].Bounds;
                    atFirstRow = ShownAt(list, list.PointToScreen(new System.Drawing.Point(row.X + row.Width / 2, row.Y + row.Height / 2)));
                    firstRowList = list;
                    main.ShowScreen("Note.Modules.ListPanel");
                    foreach (var entityType in made.Keys)
                    {
                        navigator.ShowEntities(entityType);
                        listed[entityType] = Listed((Control)navigator.EntityList.LeftPanel);
                    }
                    navigator.ShowEntities(EntityType.Company);
                    Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>()
                        .Single(i => i.Text == made[EntityType.Company][0]).Selected = true;
                }
                newItems = navigator.NewItems;
                contentItems = navigator.ContentItems;
                var grid = Descendants(main.Controls.Find("contentArea", true).Single()).OfType<DevExpress.XtraGrid.GridControl>().First(g => g.Name == "m_grdMain");
                notes = (grid.DataSource as System.Collections.IEnumerable)?.OfType<NoteListView>().Select(n => n.Subject).OrderBy(n => n).ToList();
                if (contentItems.Count == 0 || notes?.Count != 2) return false;
                related = ShowRelated(navigator);
                return true;
            });

            // The list's first row lies below the navigator's bar, not under it.
            Assert.Same(firstRowList, atFirstRow);
            foreach (var entityType in made.Keys)
            {
                Assert.Subset(new HashSet<string>(listed[entityType]), new HashSet<string>(made[entityType]));
            }
            // No licence ships: of the company's new-item entries and content tabs only those that no licensed feature gates are on.
            Assert.Equal(new[] { ItemType.Opportunity, ItemType.Task }, newItems);
            Assert.Equal(new[] { ItemType.Compound, ItemType.Task, ItemType.Img }, contentItems);
            Assert.Equal(new[] { "Call " + user, "Visit " + user }, notes);
            // The company's contacts, chosen in the related-entities menu.
            Assert.Equal(EntityType.Contact, related);
        }
    }
}
