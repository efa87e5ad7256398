/*
 * Builds a grid list panel for saved searches on top of a generic base panel. It supplies the
 * server store, the display names, the item type, one icon for every row and the view-model
 * wrapper that the base panel uses. The constructor creates the controls first. It then sets the
 * filter menu checks from the filter properties, orders and sorts the columns, and binds the name
 * column. New and Edit open no editor here; they dispatch actions to the Search module. A language
 * change re-translates the name caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using Action = PELDEBEX.Client.Framework.Action;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class CtrlSavedSearchBasePanel : CtrlSavedSearchBasePanelBase
    {
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because ConfigInterface and InitializeMapping both
        /// touch m_colName, which only exists once InitializeComponent has created it.
        /// </summary>
        public CtrlSavedSearchBasePanel()
        {
            InitializeComponent();
            ConfigInterface();
            InitializeMapping();
        }

        private void ConfigInterface()
        {
            SuspendLayout();
            
            // These properties are overridable, so a derived panel decides where the three check
            // states come from; CtrlSavedSearchLog backs them with its own filter object.
            m_mnuCreatedByMe.Checked = CreatedByMe;
            m_mnuAssignedToMe.Checked = AssignedToMe;
            m_mnuSharedToMe.Checked = SharedWithMe;

            // Visible indexes fix the left-to-right order: icon 0, name 1, created on 2, created
            // by 3.
            m_colIcon.VisibleIndex = 0;
            m_colName.VisibleIndex = 1;
            m_colCreatedOn.VisibleIndex = 2;
            m_colCreatedBy.VisibleIndex = 3;

            // Rows are sorted by name, ascending, by default.
            m_colName.SortOrder = ColumnSortOrder.Ascending;
            
            // The layout suspended at the start is applied once, here.
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeMapping()
        {
            // The grid reads each row's value for this column through the field name "Name".
            m_colName.FieldName = "Name";
        }

        #endregion
        

        #region Properties

        /// <summary>
        /// Gives the base panel the saved-search store reached through the server proxy.
        /// </summary>
        protected override IEntityDB<SavedSearch, SavedSearchListView> EntityDB
        {
            get { return ServerProvider.Server.SavedSearchDB; }
        }

        protected override string EntityName
        {
            get { return ItemName.SavedSearch; }
        }

        protected override string EntityNamePlural
        {
            get { return ItemName.SavedSearchPlural; }
        }

        protected override ItemType CurrentItemType
        {
            get { return ItemType.SavedSearch; }
        }

        /// <summary>
        /// Every row gets the same saved-search icon, whatever the listView holds.
        /// </summary>
        protected override Image GetIcon(SavedSearchListView listView)
        {
            return ControlIconList.ImageList.Images[ControlIconList.SearchSaved];
        }

        /// <summary>
        /// Wraps the server's list response in the view model that the base panel binds to.
        /// </summary>
        protected override SavedSearchListViewModel CreateListViewModel(ListResponse<SavedSearchListView> listViews)
        {
            return new SavedSearchListViewModel(listViews);
        }

        #endregion
        

        #region Protected Methods

        /// <summary>
        /// The base New runs first; then the Search module is asked to create a saved search, with
        /// SearchConstants.QueryFile passed in the event args.
        /// </summary>
        protected override void New()
        {
            base.New();

            Actions.PerformAction(ModuleList.Search, Action.CreateSavedSearch, this,
                new CreateSavedSearchEventArgs(SearchConstants.QueryFile));
        }

        /// <summary>
        /// A null listView, meaning no row is chosen, does nothing; otherwise the Search module
        /// edits the search by its Id.
        /// </summary>
        protected override void Edit(SavedSearchListView listView)
        {
            if (listView == null)
            {
                return;
            }

            Actions.PerformAction(ModuleList.Search, Action.EditSearch, this, new IdEventArgs(listView.Id));
        }

        /// <summary>
        /// The base method runs first so the inherited captions update; then the name column's
        /// caption is set.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            m_colName.Caption = LanguageService.GetString(LanguageConstants.Name);
        }

        #endregion

        #region Designer Generate

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent and added to m_grvMain with visible index 1.
        /// </summary>
        protected DevExpress.XtraGrid.Columns.GridColumn m_colName;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit dispose, and only if they were created.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
            this.m_splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).BeginInit();
            this.SuspendLayout();
            // 
            // m_colIcon
            // 
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            this.m_grdMain.Location = new System.Drawing.Point(0, 4);
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
            // 
            // m_barMain
            // 
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_grvMain
            // 
            this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
            this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
            this.m_grvMain.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_grvMain.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(170)))), ((int)(((byte)(225)))));
            this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_grvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colName});
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvMain.OptionsLayout.StoreDataSettings = false;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Name";
            this.m_colName.Name = "m_colName";
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 1;
            // 
            // CtrlSavedSearchBasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CtrlSavedSearchBasePanel";
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
