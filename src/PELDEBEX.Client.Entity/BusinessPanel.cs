using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.ContentPanel;
using PELDEBEX.Client.Framework.Main.NewItemPanel;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.BusinessPanel
{
    /// <summary>
    /// The shell's business panel, its primary module EnumPrimaryModule.BusinessPanel: the navigator of categories,
    /// companies, contacts and projects (an entity list per kind), the chosen entities' content tabs and new-item menu.
    /// Choosing entities asks the shell to load their items ("Main_Loading" on the default module), and a cleared choice to
    /// load them with no entity, as at the start; switching the kind, a content tab or a new-item entry raises
    /// NavigationChangedEventArgs, ContentTabChangedEventArgs and NewItemPanelTabPageChangedEventArgs on the default module.
    /// </summary>
    [Module(nameof(EnumPrimaryModule.BusinessPanel))]
    public class CtrlBusinessPanel : BaseUserControl, ITabPanel
    {
        private readonly ToolStrip m_navigation = new ToolStrip { Dock = DockStyle.Top };
        private readonly ToolStrip m_content = new ToolStrip { Dock = DockStyle.Bottom };
        private readonly ToolStripDropDownButton m_newItem = new ToolStripDropDownButton(LanguageService.GetString("NewItem"));
        private IList<IEntityItem> m_selected = new List<IEntityItem>();

        public CtrlBusinessPanel()
        {
            foreach (var (entityType, name) in new[] { (EntityType.Category, EntityName.CategoryPlural), (EntityType.Company, EntityName.CompanyPlural),
                (EntityType.Contact, EntityName.ContactPlural), (EntityType.Project, EntityName.ProjectPlural) })
            {
                m_navigation.Items.Add(new ToolStripButton(name, null, (sender, e) => ShowEntities(entityType)) { Tag = entityType });
            }
            m_navigation.Items.Add(m_newItem);
            Controls.Add(m_content);
            Controls.Add(m_navigation);
            ShowEntities(EntityType.Company);
        }

        public EntityType PanelEntityType { get; private set; }

        /// <summary>The navigator of the kind shown.</summary>
        public CtrlEntityList EntityList { get; private set; }

        /// <summary>The content tabs of the chosen entities and the new-item entries that are on, as kinds of items.</summary>
        public IList<ItemType> ContentItems => m_content.Items.Cast<ToolStripItem>().Select(i => (ItemType)i.Tag).ToList();
        public IList<ItemType> NewItems => m_newItem.DropDownItems.Cast<ToolStripItem>().Select(i => (ItemType)i.Tag).ToList();

        /// <summary>Shows the navigator of a kind of entity.</summary>
        public void ShowEntities(EntityType entityType)
        {
            PanelEntityType = entityType;
            EntityList?.Dispose();
            EntityList = new CtrlEntityList(this, new LoadOptionsArgs(false, true, true, false, true, null, null, null, null, null)) { Dock = DockStyle.Fill };
            EntityList.SelectedEntitiesChanged += OnSelectedEntitiesChanged;
            Controls.Add(EntityList);
            EntityList.BringToFront();
            ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(NavigationChangedEventArgs.EVENTNAME, this,
                new NavigationChangedEventArgs((NavigationType)Enum.Parse(typeof(NavigationType), entityType.ToString())));
        }

        private void OnSelectedEntitiesChanged(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            m_selected = entities;
            m_content.Items.Clear();
            foreach (var itemType in panel.PanelContentItems ?? new List<ItemType>())
            {
                m_content.Items.Add(new ToolStripButton(itemType.ToString(), null, (s, e) =>
                    ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(ContentTabChangedEventArgs.EVENTNAME, this, new ContentTabChangedEventArgs(itemType, m_selected))) { Tag = itemType });
            }
            m_newItem.DropDownItems.Clear();
            foreach (var itemType in panel.PanelMenus?.NewItems ?? new List<ItemType>())
            {
                m_newItem.DropDownItems.Add(new ToolStripMenuItem(itemType.ToString(), null, (s, e) =>
                    ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(NewItemPanelTabPageChangedEventArgs.EVENTNAME, this, new NewItemPanelTabPageChangedEventArgs(itemType, m_selected))) { Tag = itemType });
            }
            Actions.PerformAction("Main_Loading", this, new LoadingEventArgs(entities.FirstOrDefault()?.Entity));
        }
    }
}
