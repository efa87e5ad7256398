using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contracts;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client
{
    /// <summary>
    /// The main window (Global.FrmMain). On the left the navigator (the module registered as
    /// EnumPrimaryModule.BusinessPanel, if any) above the list of the registered screens; the chosen screen's primary
    /// instance in the content area, loaded for the entity that the navigator last selected ("Main_Loading" on the
    /// default module); the list panels' item count ("Main_SetStatusCount") in the status bar; menu entries for the
    /// actions that the background manager and the Outlook sync register. Closing it closes every module.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>The screen modules, by the end of their names.</summary>
        private static readonly string[] ScreenModules = { ".ListPanel", ".LogPanel", "WordPressSite.Modules.CtrlMain", "Search.Modules.Search", "Calendar.Modules.Main" };

        private readonly System.Windows.Forms.Panel navigatorArea = new System.Windows.Forms.Panel { Name = "navigatorArea", Dock = DockStyle.Fill };
        private readonly ListBox lstScreens = new ListBox { Name = "lstScreens", Dock = DockStyle.Bottom, Height = 220 };
        private readonly System.Windows.Forms.Panel contentArea = new System.Windows.Forms.Panel { Name = "contentArea", Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        private EventArgs loading = new LoadingEventArgs(null);
        private IModule screen;

        public FrmMain()
        {
            Text = LanguageService.ProductName + " - " + Global.Global.LoginUserName;
            Size = new Size(1200, 800);
            var menu = new MenuStrip();
            foreach (var (caption, module, action) in new[]
                     {
                         ("Background", "Background.Modules.BackgroundManager", "Show"),
                         ("Outlook sync", "Outlook.Modules.OutlookSync", Actions.SCHEDULESTART),
                         ("Cancel Outlook sync", "Outlook.Modules.OutlookSync", Actions.SCHEDULECANCEL)
                     })
            {
                if (ModuleInfoCollection.InstanceOf()[module].PrimaryModule?.IsActionSupported(action) == true)
                    menu.Items.Add(new ToolStripMenuItem(LanguageService.GetString(caption), null, (s, e) => Actions.PerformAction(module, action, this, EventArgs.Empty)));
            }
            var status = new StatusStrip();
            status.Items.Add(lblStatus);
            var left = new System.Windows.Forms.Panel { Dock = DockStyle.Left, Width = 260 };
            left.Controls.AddRange(new Control[] { navigatorArea, lstScreens });
            Controls.AddRange(new Control[] { contentArea, left, status, menu });
            MainMenuStrip = menu;

            lstScreens.Items.AddRange(ModuleInfoCollection.InstanceOf().GetAllModuleInfos().Select(m => m.Name)
                .Where(name => ScreenModules.Any(name.EndsWith)).OrderBy(name => name).ToArray<object>());
            lstScreens.SelectedIndexChanged += (s, e) => ShowScreen((string)lstScreens.SelectedItem);

            Global.Global.FrmMain = this;
            ModuleInfoCollection.DefaultModule.AddSupportedAction("Main_Loading", Main_Loading, true);
            ModuleInfoCollection.DefaultModule.AddSupportedAction("Main_SetStatusCount", Main_SetStatusCount, true);
            // The calendar asks the shell for its screen before it opens an appointment there.
            ModuleInfoCollection.DefaultModule.AddSupportedAction("ACTION_OPEN_ChildFormDisplay", ShowNavBarItem, true);
            // The screens ask the main module for another screen (the saved-search log's Run Search for the search screen).
            var main = ModuleInfoCollection.InstanceOf()[ModuleList.Main].CreateModule(true);
            main?.AddSupportedAction(Framework.Action.ShowNavBarItem, ShowNavBarItem, true);
            // A linked-to entry asks it for the business module, the navigator, of the entry's kind.
            main?.AddSupportedAction(ModuleNames.Business, ShowNavBarItem, true);
            var navigator = ModuleInfoCollection.InstanceOf()[(short)EnumPrimaryModule.BusinessPanel];
            if (navigator.Name.Length > 0)
                (navigator.PrimaryModule ?? navigator.CreateModule(true))?.ShowUI(false, navigatorArea);
            // A linked-to entry's double click then chooses its entity in the navigator of its kind.
            navigator.PrimaryModule?.AddSupportedAction(ActionConstants.Select, (k, s, e) =>
            {
                ((IMultiSelect)((CtrlBusinessPanel)navigator.PrimaryModule).EntityList.LeftPanel).InitialSelectList = ((SelectItemsArgs)e).EntityItems;
                return e;
            }, true);
            FormClosed += (s, e) => ModuleInfoCollection.CloseAllModules();
        }

        /// <summary>Shows the screen module's primary instance (created on first use) and loads it.</summary>
        public IModule ShowScreen(string moduleName)
        {
            var info = ModuleInfoCollection.InstanceOf()[moduleName];
            screen = info.PrimaryModule ?? info.CreateModule(true);
            if (screen == null)
            {
                lblStatus.Text = moduleName + ": " + LanguageService.GetString("not opened (see the log)");
                return null;
            }
            screen.ShowUI(false, contentArea);
            Actions.PerformAction(screen, "Main_Loading", this, loading);
            return screen;
        }

        /// <summary>The navigator selected an entity: the shown screen loads its items, and so do those chosen later.</summary>
        private EventArgs Main_Loading(string key, object sender, EventArgs e)
        {
            loading = e;
            if (screen != null)
                Actions.PerformAction(screen, key, sender, e);
            return EventArgs.Empty;
        }

        /// <summary>Shows the navigator of the navigation bar item that the action names (contacts, companies, projects), or
        /// its screen (the calendar, the search).</summary>
        private EventArgs ShowNavBarItem(string key, object sender, EventArgs e)
        {
            var item = (e as ShowNavBarItemArgs)?.NavBarItemType;
            if (item is NavBarItemType.Contact or NavBarItemType.Company or NavBarItemType.Project
                && ModuleInfoCollection.InstanceOf()[(short)EnumPrimaryModule.BusinessPanel].PrimaryModule is CtrlBusinessPanel navigator)
            {
                navigator.ShowEntities((EntityType)Enum.Parse(typeof(EntityType), item.ToString()));
                return e;
            }
            var screenName = item switch
            {
                NavBarItemType.Search => ModuleList.Search,
                NavBarItemType.Calendar => ModuleInfo.CalendarModule,
                _ => null
            };
            return screenName != null && ShowScreen(screenName) != null ? e : null;
        }

        private EventArgs Main_SetStatusCount(string key, object sender, EventArgs e)
        {
            if (e is SetItemCountArgs args)
                lblStatus.Text = args.ItemType + ": " + args.Count;
            return EventArgs.Empty;
        }
    }

    /// <summary>The main window's module ("Main"), which the screens ask for another screen; the main window takes its actions.</summary>
    [Framework.Attributes.Module(ModuleList.Main)]
    public class MainModule : BaseClass
    {
    }
}
