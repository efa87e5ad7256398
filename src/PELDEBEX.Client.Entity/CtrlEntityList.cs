/*
 * Builds a toolbar whose drop-down lists four entity types, and uses it to show a right-hand panel
 * next to a left panel supplied by the base class. Each check button carries its EntityType in
 * Tag, and pressing one either opens that type with a relation type chosen from the left panel or
 * closes the right panel. The LoadOptionsArgs passed in decides which buttons are visible and
 * whether Category panels allow multi-select. Captions are refreshed from LanguageService at
 * start-up, when the submenu is clicked and when the language changes.
 */
using System;
using DevExpress.XtraBars;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using System.ComponentModel;
using Localization;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.Client.Entity
{
    public class CtrlEntityList : CtrlHashPanel
    {
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl m_barDockControlTop;
        private DevExpress.XtraBars.BarDockControl m_barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl m_barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl m_barDockControlRight;
        private DevExpress.XtraBars.Bar m_barMain;
        private DevExpress.XtraBars.BarButtonItem m_btnCategory;
        private DevExpress.XtraBars.BarButtonItem m_btnCompany;
        private DevExpress.XtraBars.BarButtonItem m_btnContact;
        private DevExpress.XtraBars.BarButtonItem m_btnProject;
        private DevExpress.XtraBars.BarSubItem m_subEntityTypes;
        private DevExpress.XtraBars.BarButtonItem m_btnAux1;
        private DevExpress.XtraBars.BarButtonItem m_btnAux2;
        private DevExpress.XtraBars.Bar m_barAux;
        private IContainer components;
        /// <summary>
        /// Holds the Category, Company, Contact and Project buttons, in that order. After
        /// InitializeControls each Tag holds an EntityType, which the click handlers cast back.
        /// </summary>
        private IList<BarButtonItem> m_entityButtons;
        /// <summary>
        /// Assigned once in the constructor. LoadTypes filters the visible buttons and
        /// CategoryOptions drives multi-select.
        /// </summary>
        private readonly LoadOptionsArgs m_loadOptions;
        /// <summary>
        /// Set from the pressed button's Tag in ShowEntityPanel, then read by OpenRightPanel when
        /// loading the right panel.
        /// </summary>
        private EntityType m_rightEntityType;
        private EntityRelationType m_rightRelationType;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_barMain = new DevExpress.XtraBars.Bar();
            this.m_subEntityTypes = new DevExpress.XtraBars.BarSubItem();
            this.m_btnContact = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnCompany = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnCategory = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnProject = new DevExpress.XtraBars.BarButtonItem();
            this.m_barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.m_barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_btnAux1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnAux2 = new DevExpress.XtraBars.BarButtonItem();
            this.m_barAux = new DevExpress.XtraBars.Bar();
            ((ISupportInitialize)(this.m_barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_barMain});
            this.m_barManager.DockControls.Add(this.m_barDockControlTop);
            this.m_barManager.DockControls.Add(this.m_barDockControlBottom);
            this.m_barManager.DockControls.Add(this.m_barDockControlLeft);
            this.m_barManager.DockControls.Add(this.m_barDockControlRight);
            this.m_barManager.DockWindowTabFont = new System.Drawing.Font(StringTable.SpNrEVb6J(0), 8F);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_btnCategory,
            this.m_btnCompany,
            this.m_btnContact,
            this.m_btnProject,
            this.m_subEntityTypes,
            this.m_btnAux1,
            this.m_btnAux2});
            this.m_barManager.MaxItemId = 17;
            // 
            // m_barMain
            // 
            this.m_barMain.BarName = StringTable.SpNrEVb6J(16);
            this.m_barMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.m_barMain.DockCol = 0;
            this.m_barMain.DockRow = 0;
            this.m_barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barMain.FloatLocation = new System.Drawing.Point(497, 125);
            this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_subEntityTypes)});
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.DrawDragBorder = false;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            this.m_barMain.Text = StringTable.SpNrEVb6J(16);
            // 
            // m_subEntityTypes
            // 
            this.m_subEntityTypes.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_subEntityTypes.Caption = StringTable.SpNrEVb6J(28);
            this.m_subEntityTypes.Hint = StringTable.SpNrEVb6J(52);
            this.m_subEntityTypes.Id = 4;
            this.m_subEntityTypes.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnContact),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnCompany),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnCategory),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnProject)});
            this.m_subEntityTypes.Name = StringTable.SpNrEVb6J(94);
            // 
            // m_btnContact
            // 
            this.m_btnContact.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnContact.Caption = StringTable.SpNrEVb6J(134);
            this.m_btnContact.Hint = StringTable.SpNrEVb6J(166);
            this.m_btnContact.Id = 2;
            this.m_btnContact.Name = StringTable.SpNrEVb6J(196);
            this.m_btnContact.Tag = "";
            // 
            // m_btnCompany
            // 
            this.m_btnCompany.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnCompany.Caption = StringTable.SpNrEVb6J(232);
            this.m_btnCompany.Hint = StringTable.SpNrEVb6J(266);
            this.m_btnCompany.Id = 7;
            this.m_btnCompany.Name = StringTable.SpNrEVb6J(298);
            this.m_btnCompany.Tag = "";
            // 
            // m_btnCategory
            // 
            this.m_btnCategory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnCategory.Caption = StringTable.SpNrEVb6J(334);
            this.m_btnCategory.Hint = StringTable.SpNrEVb6J(370);
            this.m_btnCategory.Id = 0;
            this.m_btnCategory.Name = StringTable.SpNrEVb6J(404);
            this.m_btnCategory.Tag = "";
            // 
            // m_btnProject
            // 
            this.m_btnProject.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnProject.Caption = StringTable.SpNrEVb6J(442);
            this.m_btnProject.Hint = StringTable.SpNrEVb6J(474);
            this.m_btnProject.Id = 3;
            this.m_btnProject.Name = StringTable.SpNrEVb6J(504);
            // 
            // m_barDockControlTop
            // 
            this.m_barDockControlTop.CausesValidation = false;
            this.m_barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.m_barDockControlTop.Size = new System.Drawing.Size(712, 29);
            // 
            // m_barDockControlBottom
            // 
            this.m_barDockControlBottom.CausesValidation = false;
            this.m_barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_barDockControlBottom.Location = new System.Drawing.Point(0, 440);
            this.m_barDockControlBottom.Size = new System.Drawing.Size(712, 0);
            // 
            // m_barDockControlLeft
            // 
            this.m_barDockControlLeft.CausesValidation = false;
            this.m_barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.m_barDockControlLeft.Size = new System.Drawing.Size(0, 411);
            // 
            // m_barDockControlRight
            // 
            this.m_barDockControlRight.CausesValidation = false;
            this.m_barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_barDockControlRight.Location = new System.Drawing.Point(712, 29);
            this.m_barDockControlRight.Size = new System.Drawing.Size(0, 411);
            // 
            // m_btnAux1
            // 
            this.m_btnAux1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnAux1.Caption = StringTable.SpNrEVb6J(540);
            this.m_btnAux1.Hint = StringTable.SpNrEVb6J(566);
            this.m_btnAux1.Id = 5;
            this.m_btnAux1.Name = StringTable.SpNrEVb6J(590);
            // 
            // m_btnAux2
            // 
            this.m_btnAux2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_btnAux2.Caption = StringTable.SpNrEVb6J(622);
            this.m_btnAux2.Hint = StringTable.SpNrEVb6J(652);
            this.m_btnAux2.Id = 6;
            this.m_btnAux2.Name = StringTable.SpNrEVb6J(680);
            // 
            // m_barAux
            // 
            this.m_barAux.BarName = StringTable.SpNrEVb6J(716);
            this.m_barAux.DockCol = 0;
            this.m_barAux.DockRow = 0;
            this.m_barAux.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barAux.OptionsBar.AllowQuickCustomization = false;
            this.m_barAux.OptionsBar.DisableClose = true;
            this.m_barAux.OptionsBar.DisableCustomization = true;
            this.m_barAux.OptionsBar.DrawDragBorder = false;
            this.m_barAux.Text = StringTable.SpNrEVb6J(716);
            // 
            // CtrlEntityList
            // 
            this.Controls.Add(this.m_barDockControlLeft);
            this.Controls.Add(this.m_barDockControlRight);
            this.Controls.Add(this.m_barDockControlBottom);
            this.Controls.Add(this.m_barDockControlTop);
            this.Name = StringTable.SpNrEVb6J(728);
            this.Size = new System.Drawing.Size(712, 440);
            this.Controls.SetChildIndex(this.m_barDockControlTop, 0);
            this.Controls.SetChildIndex(this.m_barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.m_barDockControlRight, 0);
            this.Controls.SetChildIndex(this.m_barDockControlLeft, 0);
            ((ISupportInitialize)(this.m_barManager)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters here. InitializeComponent creates the bar items, m_loadOptions must be set
        /// before InitializeControls reads LoadTypes, and RegisterEvents loops over
        /// m_entityButtons, which InitializeControls builds.
        /// </summary>
        public CtrlEntityList(ITabPanel parent, LoadOptionsArgs options) : base (parent)
        {
            this.InitializeComponent();

            this.m_loadOptions = options;
            this.InitializeControls();
            this.RegisterEvents();
        }

        #region Custom Functions and Events

        #region Event Functions
        private void InitializeControls()
        {
            this.SuspendLayout();
            try
            {
                this.m_barManager.Images = ControlIconList.ImageList;
                this.m_btnCategory.ImageIndex = ControlIconList.Category;
                this.m_btnCompany.ImageIndex = ControlIconList.Company;
                this.m_btnContact.ImageIndex = ControlIconList.Contact;
                this.m_btnProject.ImageIndex = ControlIconList.Project;
                this.m_subEntityTypes.PaintStyle = BarItemPaintStyle.CaptionGlyph;

                this.m_entityButtons = new List<BarButtonItem>() { this.m_btnCategory, this.m_btnCompany, this.m_btnContact, this.m_btnProject, };
                // Replaces the empty-string Tags from InitializeComponent, so the (EntityType)
                // casts used later succeed.
                this.m_btnCategory.Tag = EntityType.Category;
                this.m_btnCompany.Tag = EntityType.Company;
                this.m_btnContact.Tag = EntityType.Contact;
                this.m_btnProject.Tag = EntityType.Project;

                this.UpdateLanguage();

                // The left panel has to be loaded before the visibility loop below, because that
                // loop reads LeftPanel.ChildPanelRelations.
                this.LoadLeftPanel(this.PanelEntityType);
                this.ApplyMultiSelectOptions(this.LeftPanel, this.PanelEntityType);
                this.HideRightPanel();

                // A button stays visible only if its type is in LoadTypes and is also a key of the
                // left panel's child relations. For example, LoadTypes {Contact, Company} with
                // relations keyed only by Contact leaves just Contact visible.
                foreach (var item in this.m_entityButtons)
                {
                    item.Visibility = (this.m_loadOptions.LoadTypes.Contains((EntityType)item.Tag)) && (this.LeftPanel.ChildPanelRelations.ContainsKey((EntityType)item.Tag))
                        ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
            finally
            { this.ResumeLayout(false); }
        }

        private void RegisterEvents()
        {
            this.Load += this.OnControlLoad;
            this.m_subEntityTypes.ItemClick += this.OnEntityTypesItemClick;
            foreach (var item in this.m_entityButtons)
            { item.ItemClick += this.OnEntityButtonItemClick; }

            LanguageService.LanguageChanged += this.OnLanguageChanged;
        }

        /// <summary>
        /// Raises the left panel's selection-changed event once the control loads, so listeners
        /// receive the initial selection.
        /// </summary>
        private void OnControlLoad(Object sender, System.EventArgs e)
        { this.LeftPanel.RaiseSelectedEntitiesChanged(); }

        /// <summary>
        /// Unsubscribes from the static LanguageService event, so the service's handler list stops
        /// referencing this disposed control.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= this.OnLanguageChanged;

                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        /// <summary>
        /// When Project is chosen and the left panel is Company or Contact, the Deal relation is
        /// used. In every other case the left panel's ChildPanelDefaultRelationType is used; for
        /// example, Project beside a Category left panel takes that default.
        /// </summary>
        private void ShowEntityPanel(BarButtonItem button)
        {
            this.m_rightEntityType = (EntityType)button.Tag;

            if (this.m_rightEntityType == EntityType.Project)
            {
                // if left Panel is Contact/Company, Deal relation is default
                if ((this.LeftPanel.PanelEntityType == EntityType.Company) || (this.LeftPanel.PanelEntityType == EntityType.Contact))
                { this.OpenRightPanel(EntityRelationType.Deal); return; }
            }
            this.OpenRightPanel(this.LeftPanel.ChildPanelDefaultRelationType);
        }

        private void HideRightPanel()
        { this.ShowRightPanel(false); }

        /// <summary>
        /// Multi-select options are applied after LoadRightPanel, so they reach the panel that
        /// RightPanel returns once loading is done.
        /// </summary>
        private void OpenRightPanel(EntityRelationType relationType)
        {
            this.m_rightRelationType = relationType;

            this.ShowRightPanel(true);
            this.LoadRightPanel(this.m_rightEntityType, this.m_rightRelationType);
            this.ApplyMultiSelectOptions(this.RightPanel, this.m_rightEntityType);
        }

        /// <summary>
        /// Only panels that implement IMultiSelect and show Category get options. Any other type,
        /// or a null CategoryOptions, leaves the panel as it is. The initial selection is copied
        /// into a new list through ToList.
        /// </summary>
        private void ApplyMultiSelectOptions(ISinglePanel panel, EntityType entityType)
        {
            var multiSelect = (panel as IMultiSelect);
            if (multiSelect == null)
            { return; }

            LoadOptionsArgs.MultiSelectOptions selectOptions = null;

            if (entityType == EntityType.Category)
            { selectOptions = this.m_loadOptions.CategoryOptions; }

            if (selectOptions == null)
            { return; }

            multiSelect.IsAllowMultiSelect = selectOptions.IsAllowMultiSelect;
            multiSelect.InitialSelectList = selectOptions.InititalSelectList.ToList();
        }
        #endregion

        #region System Event Functions
        /// <summary>
        /// Captions are refreshed every time the submenu itself is clicked.
        /// </summary>
        private void OnEntityTypesItemClick(Object sender, ItemClickEventArgs e)
        { this.UpdateCaptions(); }

        /// <summary>
        /// Check buttons toggle themselves on click. This handler clears every other button, so at
        /// most one stays down, which makes the group act like radio buttons.
        /// </summary>
        private void OnEntityButtonItemClick(Object sender, ItemClickEventArgs e)
        {
            var clicked = (BarButtonItem)e.Item;
            foreach (var button in this.m_entityButtons)
            {
                if (button != clicked)
                { button.Down = false; }
            }
            // A button now down opens its panel and copies its icon onto the submenu. A button
            // clicked back up closes the right panel, and ImageIndex -1 removes the submenu icon.
            if (clicked.Down)
            {
                this.ShowEntityPanel(clicked);
                this.m_subEntityTypes.Appearance.Options.UseImage = true;
                this.m_subEntityTypes.ImageIndex = clicked.ImageIndex;
            }
            else
            {
                this.HideRightPanel();
                this.m_subEntityTypes.Appearance.Options.UseImage = false;
                this.m_subEntityTypes.ImageIndex = -1;
            }
        }

        /// <summary>
        /// LanguageChanged may be raised off the UI thread. BeginInvoke queues UpdateLanguage on
        /// the control's thread without waiting for it to finish.
        /// </summary>
        private void OnLanguageChanged(Object sender, String language)
        {
            if (this.InvokeRequired)
            { this.BeginInvoke(new Action(this.UpdateLanguage)); }
            else
            { this.UpdateLanguage(); }
        }

        private void UpdateLanguage()
        { this.UpdateCaptions(); }

        /// <summary>
        /// Caption and Hint get the same localized text. The four entity buttons share one format
        /// string, each filled with its plural entity name.
        /// </summary>
        private void UpdateCaptions()
        {
            this.m_subEntityTypes.Caption = this.m_subEntityTypes.Hint = LanguageService.GetString(StringTable.SpNrEVb6J(760));
            this.m_btnAux1.Caption = this.m_btnAux1.Hint = LanguageService.GetString(StringTable.SpNrEVb6J(826));
            this.m_btnAux2.Caption = this.m_btnAux2.Hint = LanguageService.GetString(StringTable.SpNrEVb6J(884));

            this.m_btnCategory.Caption = this.m_btnCategory.Hint = String.Format(LanguageService.GetString(StringTable.SpNrEVb6J(940)), EntityName.CategoryPlural);
            this.m_btnCompany.Caption = this.m_btnCompany.Hint = String.Format(LanguageService.GetString(StringTable.SpNrEVb6J(940)), EntityName.CompanyPlural);
            this.m_btnContact.Caption = this.m_btnContact.Hint = String.Format(LanguageService.GetString(StringTable.SpNrEVb6J(940)), EntityName.ContactPlural);
            this.m_btnProject.Caption = this.m_btnProject.Hint = String.Format(LanguageService.GetString(StringTable.SpNrEVb6J(940)), EntityName.ProjectPlural);
        }
        #endregion

        #endregion
    }
}
