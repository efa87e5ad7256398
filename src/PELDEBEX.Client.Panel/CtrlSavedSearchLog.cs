/*
 * A saved-search log module panel whose three ownership filter flags live in a SavedSearchFilter.
 * The constructor restores the SearchLog grid layout, rebuilds the toolbar and popup menus, and
 * hooks the Load and Run Search events. Loading starts on Load. Each focus change tells the Main
 * module's tooltip which Id to show. Run Search switches the nav bar to Search, copies the focused
 * search's widths and options into new collections, and dispatches a Search action. Dispose saves
 * the layout under the same key.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraBars;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using Action = PELDEBEX.Client.Framework.Action;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using MainResources = PELDEBEX.Client.Framework.Main.Shell.Types;

namespace PELDEBEX.Client.Panel
{
    [Module("Search.Modules.LogPanel")]
    public class CtrlSavedSearchLog : CtrlSavedSearchBasePanel
    {
        /// <summary>
        /// Holds the three filter flags. The overridden properties read and write them, and
        /// SaveFilterConfig persists them.
        /// </summary>
        private readonly SavedSearchFilter _filter = SavedSearchFilter.InstanceOf();

        #region Constructors

        public CtrlSavedSearchLog()
        {
            InitializeComponent();
            ConfigInterface();
            InitializeObjects();
        }

        private void ConfigInterface()
        {
            SuspendLayout();

            // The layout is restored before the menus are rebuilt; Dispose saves it back under the
            // same LogLayouts.SearchLog key.
            LoadLayout(LogLayouts.SearchLog);

            // Clearing first and then adding sets exactly which items each menu shows, and in what
            // order.
            m_mnuFilter.LinksPersistInfo.Clear();
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));
            m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuAssignedToMe));

            m_barMain.LinksPersistInfo.Clear();
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
            // The true argument starts a new group before New, and again before Search.
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNew, true));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuRunSearch));
            m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

            // The right-click menu offers only Edit, Delete and Run Search.
            m_ppuMain.LinksPersistInfo.Clear();

            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuRunSearch));

            // Captions are applied after the menu links are in place.
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void InitializeObjects()
        {
            // StartLoading waits for the Load event instead of running in the constructor.
            Load += CtrlSavedSearchLog_Load;
            m_mnuRunSearch.ItemClick += m_mnuRunSearch_ItemClick;
        }

        #endregion


        #region Properties

        protected override bool IsLogPanel
        {
            get { return true; }
        }
        
        /// <summary>
        /// All three filter properties forward to _filter, so the menu checks set by the base panel
        /// read from and write to the same object.
        /// </summary>
        protected override bool CreatedByMe
        {
            get { return _filter.CreatedByMe; }
            set { _filter.CreatedByMe = value; }
        }
        protected override bool AssignedToMe
        {
            get { return _filter.AssignedToMe; }
            set { _filter.AssignedToMe = value; }
        }
        protected override bool SharedWithMe
        {
            get { return _filter.SharedWithMe; }
            set { _filter.SharedWithMe = value; }
        }

        #endregion
        

        #region Protected Methods

        protected override void SaveFilterConfig()
        {
            _filter.SaveConfig();
        }

        protected override void OnFocusedRowChanged(SavedSearchListView listView)
        {
            base.OnFocusedRowChanged(listView);

            // With no focused row (listView null), Guid.Empty is sent as the Id.
            Actions.PerformAction(ModuleList.Main, ModuleList.Tooltip, Action.SetTooltipDisplay, this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }

        private void CtrlSavedSearchLog_Load(object o, EventArgs s)
        {
            StartLoading();
        }

        private void m_mnuRunSearch_ItemClick(object o, ItemClickEventArgs s)
        {
            // The nav bar is switched to Search before the search is dispatched.
            Actions.PerformAction(ModuleList.Main, Action.ShowNavBarItem, this,
                new ShowNavBarItemArgs(MainResources.NavBarItemType.Search));

            // Open search panel and search

            var savedSearch = GetRow(m_grvMain.FocusedRowHandle);

            // Layout and options come from the row focused in m_grvMain.
            var layout = savedSearch.Layout;

            // Deep copy: each inner width map goes into a new dictionary, so the event args share
            // no dictionary with the saved search. For example, one result type mapping "Name" to
            // 120 becomes a new outer entry holding a new inner map with Name → 120.
            var fieldWidths = new SerializableDictionary<ResultType, SerializableDictionary<string, int>>();
            foreach (var field in layout.FieldWidths)
            {
                var serializableDictionary = new SerializableDictionary<string, int>();
                foreach (var width in field.Value)
                {
                    serializableDictionary.Add(width.Key, width.Value);
                }

                fieldWidths.Add(field.Key, serializableDictionary);
            }

            // The fallback to SearchConfig.FieldWidths applies only when no result type has stored
            // widths; an entry whose inner map is empty still counts and blocks the fallback.
            if (fieldWidths.Count == 0)
                fieldWidths = SearchConfig.FieldWidths;

            var options = savedSearch.Options;

            // Six scalar options are copied here; FieldNames is set separately, below.
            var searchOptions = new SearchOptions
            {
                UserId = options.UserId,
                PageNumber = options.PageNumber,
                PageSize = options.PageSize,
                Type = options.Type,
                DateRange = options.DateRange,
                LastNumberOfDays = options.LastNumberOfDays
            };

            // Each list of field names is copied into a new List<string>.
            var fieldNames = new SerializableDictionary<ResultType, System.Collections.Generic.List<string>>();
            foreach (var field in options.FieldNames)
            {
                fieldNames.Add(field.Key, new System.Collections.Generic.List<string>(field.Value));
            }

            searchOptions.FieldNames = fieldNames;

            // Conditions are passed as they are, while the widths and options are the copies built
            // above.
            var e = new SearchEventArgs(savedSearch.Conditions, searchOptions, fieldWidths);

            Actions.PerformAction(ModuleList.Search, Action.Search, this, e);
        }

        #endregion

        #region Designer Generate

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The layout is saved only on an explicit dispose, before components and the base are
            // disposed.
            if (disposing)
            {
                SaveLayout(LogLayouts.SearchLog);

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            // CtrlSavedSearchLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CtrlSavedSearchLog";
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
