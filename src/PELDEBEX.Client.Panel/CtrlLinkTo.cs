/*
 * Shows the contacts, companies and projects linked to a bound entity in an image list box. The
 * user can add links through a picker module, remove them, or open a linked item in the business
 * module. Bind takes the binding source's current item as the entity and fills the list from its
 * RelatedEntities. Link and remove edit the entity's Contacts, Companies and Projects collections
 * directly, then rebuild the list and raise a property-changed notice for
 * "Entity.RelatedEntities". Entity must be set before those handlers run, because they use it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FormLibrary = PELDEBEX.Library.FormLibrary;
using Keys = System.Windows.Forms.Keys;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contracts;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// TEntity must implement IRelatedEntities, which supplies the Contacts, Companies, Projects
    /// and RelatedEntities members read and changed here.
    /// </summary>
    public class CtrlLinkTo<TEntity> : CtrlBindable where TEntity : class, IRelatedEntities
    {
        private string _caption;
        /// <summary>
        /// Set by Bind or the Entity setter, and read by the link and remove handlers.
        /// </summary>
        private TEntity _entity;
        private IContainer components;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem bbiLink;
        private BarButtonItem bbiDeattach;
        private BarButtonItem bbiRemove;
        private PopupMenu pmMenu;
        private Bar barMenu;
        private Bar barMenuFooter;
        /// <summary>
        /// Protected, so derived controls can reach the panel that hosts the list, the link button
        /// and the caption label.
        /// </summary>
        protected PanelControl m_pnlLinkedTo;
        private ImageListBoxControl m_lbLinkedTo;
        private Label m_LinkedToCaption;
        private SimpleButton m_btnLink;

        /// <summary>
        /// InitializeComponent must run first, because Init and EventsHook both use controls that
        /// it creates.
        /// </summary>
        public CtrlLinkTo()
        {
            InitializeComponent();
            Init();
            EventsHook();
        }

        private void Init()
        {
            SuspendLayout();

            barManager1.Images = ControlIconList.ImageList;
            bbiLink.ImageIndex = ControlIconList.Link;
            bbiRemove.ImageIndex = ControlIconList.RemoveBlack;

            m_lbLinkedTo.ImageList = ControlIconList.ImageList;

            // The control starts in editable mode: the link button shows and the caption label
            // stays hidden until SetReadOnly swaps them.
            m_btnLink.Visible = true;
            m_LinkedToCaption.Visible = false;

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void EventsHook()
        {
            pmMenu.BeforePopup += pmMenu_BeforePopup;
            pmMenu.Popup += pmMenu_Popup;

            m_lbLinkedTo.MouseHover += m_lbLinkedTo_MouseHover;
            m_lbLinkedTo.DoubleClick += m_lbLinkedTo_DoubleClick;

            // The button and the menu item share one handler, whose EventArgs parameter accepts
            // both Click and ItemClick arguments.
            m_btnLink.Click += bbiLink_ItemClick;

            bbiLink.ItemClick += bbiLink_ItemClick;
            bbiRemove.ItemClick += bbiRemove_ItemClick;
            bbiDeattach.ItemClick += bbiDeattach_ItemClick;

            m_lbLinkedTo.SelectedIndexChanged += m_lbLinkedTo_SelectedIndexChanged;
            m_lbLinkedTo.KeyDown += m_lbLinkedTo_KeyDown;
        }

        /// <summary>
        /// The setter is public and the getter private, so callers can hand in an entity but only
        /// this control reads it.
        /// </summary>
        public TEntity Entity
        {
            private get => _entity;
            set => _entity = value;
        }

        public string Caption
        {
            private get => _caption;
            // Every value is stored, but only a non-blank one updates the label (with a trailing
            // colon) and the button. A blank value leaves the current texts until
            // OnLanguageChanged runs.
            set
            {
                _caption = value;

                if (string.IsNullOrWhiteSpace(value))
                    return;

                m_LinkedToCaption.Text = value + ":";
                m_btnLink.Text = value;
            }
        }

        private void pmMenu_Popup(object sender, EventArgs e)
        {
            // Without a selected item that carries a value there is no type to name, so the
            // caption stays as it was.
            if (!(m_lbLinkedTo.SelectedItem is ListBoxItem selectedItem && selectedItem.Value != null))
                return;

            var entityView = (EntityView) selectedItem.Value;
            // The bbiDeattach caption names the selected item's type. For example, a Company item
            // gives the CommonDeattachFrom text formatted with EntityName.Company. Any other type
            // leaves the previous caption.
            if (entityView.Type == EntityType.Contact)
                bbiDeattach.Caption =
                    string.Format(LanguageService.GetString(LanguageKeys.CommonDeattachFrom), EntityName.Contact);
            else if (entityView.Type == EntityType.Company)
                bbiDeattach.Caption =
                    string.Format(LanguageService.GetString(LanguageKeys.CommonDeattachFrom), EntityName.Company);
            else if (entityView.Type == EntityType.Project)
                bbiDeattach.Caption =
                    string.Format(LanguageService.GetString(LanguageKeys.CommonDeattachFrom), EntityName.Project);
        }


        private void pmMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No popup opens when nothing is selected.
            if (m_lbLinkedTo.SelectedItem == null)
                e.Cancel = true;
        }

        private void m_lbLinkedTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected items only while bbiRemove is not hidden, so it does
            // nothing after SetReadOnly.
            if (e.KeyCode == Keys.Delete && bbiRemove.Visibility != BarItemVisibility.Never) RemoveAction();
        }

        private void bbiLink_ItemClick(object sender, EventArgs e)
        {
            // Opens the PhoneSelect module as a modal picker centred over the main form. The
            // fourth load flag follows whether the HSync feature is enabled.
            var moduleInfo = ModuleInfoCollection.InstanceOf()[(short) EnumPrimaryModule.PhoneSelect];
            var ui = moduleInfo.CreateModule(new LoadOptionsArgs(false, true, true,
                Global.Global.IsEnabled(ClientFeatureType.HSync), false, null, null, null, null, null), false);
            FormLibrary.Common.CenterFormStartPosition((Form) ui, Global.Global.FrmMain);

            var dialogResult = ui.ShowUI(true, null, false);
            // Any result other than OK discards the picker without touching the entity.
            if (dialogResult != DialogResult.OK)
            {
                ui.Dispose();
                return;
            }

            // The selection is read from the picker through ActionSelect before the picker is
            // disposed.
            var entityListArgs =
                (ParameterEventArgs<IList<IEntityItem>>) Actions.PerformAction(ui, ActionConstants.ActionSelect, this, null);
            ui.Dispose();

            // Each picked item is added to the collection for its type unless an item with the
            // same Id is already there. A duplicate hits continue, which also skips the refresh
            // for that item. For example, picking an already linked contact 5 and a new company 7
            // skips contact 5, adds company 7, then rebuilds the list and raises the notice once.
            foreach (var selectedEntity in entityListArgs.Value)
            {
                if (selectedEntity.EntityType == EntityType.Contact)
                {
                    if (Entity.Contacts.Any(c => c.Id == selectedEntity.Id))
                        continue;

                    Entity.Contacts.Add(new EntityView
                        {Id = selectedEntity.Id, Name = selectedEntity.Name, Type = selectedEntity.EntityType});
                }

                if (selectedEntity.EntityType == EntityType.Company)
                {
                    if (Entity.Companies.Any(c => c.Id == selectedEntity.Id))
                        continue;

                    Entity.Companies.Add(new EntityView
                        {Id = selectedEntity.Id, Name = selectedEntity.Name, Type = selectedEntity.EntityType});
                }

                if (selectedEntity.EntityType == EntityType.Project)
                {
                    if (Entity.Projects.Any(c => c.Id == selectedEntity.Id))
                        continue;

                    Entity.Projects.Add(new EntityView
                        {Id = selectedEntity.Id, Name = selectedEntity.Name, Type = selectedEntity.EntityType});
                }

                // The list is rebuilt and the change raised inside the loop, once for each item
                // that reaches this point.
                DisplayLinkedToEntity(Entity.RelatedEntities);

                OnPropertyChanged("Entity.RelatedEntities");
            }
        }
        
        private void bbiRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveAction();
        }

        /// <summary>
        /// Each selected EntityView is passed to Remove on all three collections rather than on the
        /// one matching its type. Items without an EntityView value are skipped. Afterwards the
        /// list is rebuilt and the change raised once, even when nothing was removed.
        /// </summary>
        private void RemoveAction()
        {
            foreach (ListBoxItem selectedEntity in m_lbLinkedTo.SelectedItems)
            {
                var c = selectedEntity.Value as EntityView;
                if (c == null)
                    continue;

                Entity.Contacts.Remove(c);
                Entity.Companies.Remove(c);
                Entity.Projects.Remove(c);
            }

            DisplayLinkedToEntity(Entity.RelatedEntities);
            OnPropertyChanged("Entity.RelatedEntities");
        }

        private void m_lbLinkedTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps bbiRemove enabled only while at least one item is selected.
            bbiRemove.Enabled = m_lbLinkedTo.SelectedItems.Count != 0;
        }

        private void bbiDeattach_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The bbiDeattach item and a double-click on the list both open the selected item
            // through m_linkselected.
            m_linkselected();
        }

        private void m_lbLinkedTo_MouseHover(object sender, EventArgs e)
        {
            m_lbLinkedTo.Cursor = Cursors.Hand;
        }

        private void m_lbLinkedTo_DoubleClick(object sender, EventArgs e)
        {
            m_linkselected();
        }

        /// <summary>
        /// Opens the selected linked item in the business module. It first asks CommonDB whether
        /// the item still exists; if not, it shows a warning and stops. Otherwise it switches the
        /// main form to the Business module with the nav bar item for the type. Then it has the
        /// BusinessPanel module select the item, loaded by Id from ContactDB, CompanyDB or
        /// ProjectDB.
        /// </summary>
        private void m_linkselected()
        {
            var temp = m_lbLinkedTo.SelectedItem as ListBoxItem;
            if (temp == null || temp.Value == null)
                return;

            var entityView = (EntityView) temp.Value;
            if (CommonDB.GetEntityItem(new Entity(entityView.Type, entityView.Id)) == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageKeys.Common_ItemHaveBeenRemoved),
                    LanguageService.GetString(LanguageKeys.Title_Warning),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The three branches differ only in the entity type, the nav bar item and the loader.
            // A type other than these three does nothing.
            if (entityView.Type == EntityType.Contact)
            {
                Actions.PerformAction(ActionConstants.ModuleSwitch, ModuleNames.Business,
                    Global.Global.FrmMain,
                    new ShowNavBarItemArgs(NavBarItemType.Contact));

                var selectFrEntityItemsArgs = new SelectItemsArgs(EntityType.Contact,
                    new List<IEntityItem> {ContactDB.ContactFromContactId(entityView.Id)});
                ModuleInfoCollection.InstanceOf()[(short) EnumPrimaryModule.BusinessPanel].PrimaryModule
                    .PerformAction(ActionConstants.Select, this, selectFrEntityItemsArgs);
            }
            else if (entityView.Type == EntityType.Company)
            {
                Actions.PerformAction(ActionConstants.ModuleSwitch, ModuleNames.Business,
                    Global.Global.FrmMain,
                    new ShowNavBarItemArgs(NavBarItemType.Company));

                var selectFrEntityItemsArgs = new SelectItemsArgs(EntityType.Company,
                    new List<IEntityItem> {CompanyDB.CompanyFromCompanyId(entityView.Id)});
                ModuleInfoCollection.InstanceOf()[(short) EnumPrimaryModule.BusinessPanel].PrimaryModule
                    .PerformAction(ActionConstants.Select, this, selectFrEntityItemsArgs);
            }
            else if (entityView.Type == EntityType.Project)
            {
                Actions.PerformAction(ActionConstants.ModuleSwitch, ModuleNames.Business,
                    Global.Global.FrmMain,
                    new ShowNavBarItemArgs(NavBarItemType.Project));

                var selectFrEntityItemsArgs = new SelectItemsArgs(EntityType.Project,
                    new List<IEntityItem> { ProjectDB.ProjectFromProjectId(entityView.Id) });
                ModuleInfoCollection.InstanceOf()[(short)EnumPrimaryModule.BusinessPanel].PrimaryModule
                    .PerformAction(ActionConstants.Select, this, selectFrEntityItemsArgs);
            }
        }

        /// <summary>
        /// Clears and refills the list from entities. Each item holds its EntityView as its value
        /// and shows an icon chosen by type, and the designer sets an ascending sort order. The
        /// first item is then selected.
        /// </summary>
        private void DisplayLinkedToEntity(IEnumerable<EntityView> entities)
        {
            m_lbLinkedTo.Items.Clear();
            foreach (var entityView in entities)
            {
                var item = new ImageListBoxItem(entityView, FormLibrary.Common.GetTypeIconIndex(entityView.Type));
                m_lbLinkedTo.Items.Add(item);
            }

            m_lbLinkedTo.SelectedIndex = 0;
        }

        public override void Bind(BindingSource bindingSource)
        {
            base.Bind(bindingSource);

            // If the current item is null or not a TEntity, Entity and the list keep their
            // previous contents.
            if (!(bindingSource.Current is TEntity data))
                return;

            Entity = data;

            DisplayLinkedToEntity(data.RelatedEntities);
        }

        /// <summary>
        /// Read-only mode hides the link button and the link and remove menu items, and shows the
        /// caption label. bbiDeattach stays, so linked items can still be opened. No member of this
        /// class reverses this.
        /// </summary>
        public void SetReadOnly()
        {
            m_btnLink.Visible = false;
            m_LinkedToCaption.Visible = true;
            bbiLink.Visibility = bbiRemove.Visibility = BarItemVisibility.Never;
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // A blank Caption falls back to the CommonLinkedTo text without a colon; any other
            // caption gets one appended.
            m_LinkedToCaption.Text = string.IsNullOrWhiteSpace(Caption)
                ? LanguageService.GetString(LanguageKeys.CommonLinkedTo)
                : Caption + ":";

            // Only a null Caption falls back to CommonLinkingTo; a whitespace Caption is used as
            // it is.
            m_btnLink.Text = Caption ?? LanguageService.GetString(LanguageKeys.CommonLinkingTo);

            bbiLink.Caption = LanguageService.GetString(LanguageKeys.CommonLink);
            bbiRemove.Caption = LanguageService.GetString(LanguageKeys.ActionRemove);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the bar manager and popup menu created in InitializeComponent.
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            bbiLink = new BarButtonItem();
            bbiDeattach = new BarButtonItem();
            bbiRemove = new BarButtonItem();
            m_lbLinkedTo = new ImageListBoxControl();
            pmMenu = new PopupMenu(components);
            barMenu = new Bar();
            barMenuFooter = new Bar();
            m_LinkedToCaption = new Label();
            m_pnlLinkedTo = new PanelControl();
            m_btnLink = new SimpleButton();
            ((ISupportInitialize) barManager1).BeginInit();
            ((ISupportInitialize) m_lbLinkedTo).BeginInit();
            ((ISupportInitialize) pmMenu).BeginInit();
            ((ISupportInitialize) m_pnlLinkedTo).BeginInit();
            m_pnlLinkedTo.SuspendLayout();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {bbiLink, bbiDeattach, bbiRemove});
            barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(246, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 100);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(246, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 100);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(246, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 100);
            // 
            // bbiLink
            // 
            bbiLink.Caption = "&Link";
            bbiLink.Id = 0;
            bbiLink.Name = "bbiLink";
            // 
            // bbiDeattach
            // 
            bbiDeattach.Caption = "Deattach from ...";
            bbiDeattach.Id = 1;
            bbiDeattach.Name = "bbiDeattach";
            // 
            // bbiRemove
            // 
            bbiRemove.Caption = "&Remove";
            bbiRemove.Id = 2;
            bbiRemove.Name = "bbiRemove";
            // 
            // m_lbLinkedTo
            // 
            m_lbLinkedTo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_lbLinkedTo.BorderStyle = BorderStyles.Flat;
            m_lbLinkedTo.Cursor = Cursors.Default;
            m_lbLinkedTo.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            m_lbLinkedTo.Location = new Point(88, 7);
            m_lbLinkedTo.Name = "m_lbLinkedTo";
            barManager1.SetPopupContextMenu(m_lbLinkedTo, pmMenu);
            m_lbLinkedTo.Size = new Size(153, 88);
            m_lbLinkedTo.SortOrder = SortOrder.Ascending;
            m_lbLinkedTo.TabIndex = 50;
            // 
            // pmMenu
            // 
            pmMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
                {new LinkPersistInfo(bbiLink), new LinkPersistInfo(bbiRemove), new LinkPersistInfo(bbiDeattach)});
            pmMenu.Manager = barManager1;
            pmMenu.Name = "pmMenu";
            // 
            // barMenu
            // 
            barMenu.BarName = "barMenu";
            barMenu.CanDockStyle = BarCanDockStyle.Bottom;
            barMenu.DockCol = 0;
            barMenu.DockRow = 0;
            barMenu.DockStyle = BarDockStyle.Bottom;
            barMenu.OptionsBar.AllowQuickCustomization = false;
            barMenu.OptionsBar.DrawDragBorder = false;
            barMenu.OptionsBar.UseWholeRow = true;
            barMenu.Text = "barMenu";
            barMenu.Visible = false;
            // 
            // barMenuFooter
            // 
            barMenuFooter.BarName = "barMenuFooter";
            barMenuFooter.DockCol = 0;
            barMenuFooter.DockRow = 0;
            barMenuFooter.DockStyle = BarDockStyle.Top;
            barMenuFooter.LinksPersistInfo.AddRange(new LinkPersistInfo[]
                {new LinkPersistInfo(bbiLink), new LinkPersistInfo(bbiDeattach), new LinkPersistInfo(bbiRemove)});
            barMenuFooter.OptionsBar.MultiLine = true;
            barMenuFooter.OptionsBar.UseWholeRow = true;
            barMenuFooter.Text = "barMenuFooter";
            barMenuFooter.Visible = false;
            // 
            // m_LinkedToCaption
            // 
            m_LinkedToCaption.AutoSize = true;
            m_LinkedToCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_LinkedToCaption.ForeColor = SystemColors.ControlDarkDark;
            m_LinkedToCaption.Location = new Point(7, 7);
            m_LinkedToCaption.Margin = new Padding(5);
            m_LinkedToCaption.Name = "m_LinkedToCaption";
            m_LinkedToCaption.Size = new Size(39, 13);
            m_LinkedToCaption.TabIndex = 45;
            m_LinkedToCaption.Text = "Linked To";
            m_LinkedToCaption.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_pnlLinkedTo
            // 
            m_pnlLinkedTo.Appearance.BackColor = Color.White;
            m_pnlLinkedTo.Appearance.Options.UseBackColor = true;
            m_pnlLinkedTo.BorderStyle = BorderStyles.NoBorder;
            m_pnlLinkedTo.Controls.Add(m_lbLinkedTo);
            m_pnlLinkedTo.Controls.Add(m_btnLink);
            m_pnlLinkedTo.Controls.Add(m_LinkedToCaption);
            m_pnlLinkedTo.Dock = DockStyle.Fill;
            m_pnlLinkedTo.Location = new Point(0, 0);
            m_pnlLinkedTo.Name = "m_pnlLinkedTo";
            m_pnlLinkedTo.Size = new Size(246, 100);
            m_pnlLinkedTo.TabIndex = 107;
            // 
            // m_btnLink
            // 
            m_btnLink.ButtonStyle = BorderStyles.HotFlat;
            m_btnLink.Location = new Point(7, 7);
            m_btnLink.Name = "m_btnLink";
            m_btnLink.Size = new Size(75, 23);
            m_btnLink.TabIndex = 51;
            m_btnLink.Text = "Linking To";
            // 
            // CtrlLinkTo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_pnlLinkedTo);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "CtrlLinkTo";
            Size = new Size(246, 100);
            ((ISupportInitialize) barManager1).EndInit();
            ((ISupportInitialize) m_lbLinkedTo).EndInit();
            ((ISupportInitialize) pmMenu).EndInit();
            ((ISupportInitialize) m_pnlLinkedTo).EndInit();
            m_pnlLinkedTo.ResumeLayout(false);
            m_pnlLinkedTo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
