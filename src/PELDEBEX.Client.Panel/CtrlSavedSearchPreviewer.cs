/*
 * A previewer module that may run as several instances at once. It shows a saved search's
 * conditions as read-only query editors, one tab per non-empty condition. It gives the generic
 * previewer base its store and display names. When the base calls OnLoaded, it rebuilds every tab
 * from the loaded Entity.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Panel
{
    [Module("Search.Modules.Previewer", AllowMultipleInstances = true)]
    public class CtrlSavedSearchPreviewer : CtrlSavedSearchPreviewerBase
    {
        #region Constructors

        public CtrlSavedSearchPreviewer()
        {
            InitializeComponent();

            ConfigInterface();
            LoadObjects();
        }

        private void ConfigInterface()
        {
            SuspendLayout();

            // Applies the translated captions while layout is suspended.
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        // ReSharper disable once MemberCanBeMadeStatic.Local
        private void LoadObjects()
        {

        }

        #endregion
        

        #region Properties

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

        #endregion


        #region Protected Methods

        /// <summary>
        /// Tabs are rebuilt on each load, so they follow the Entity currently loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            SetupSearchConditions();
        }

        private void SetupSearchConditions()
        {
            // The pages are copied to an array before Clear, because Clear empties the collection;
            // each page is then disposed, along with the CtrlQuery it hosts.
            var oldPages = new XtraTabPage[m_xtaMain.TabPages.Count];
            for (var i = 0; i < oldPages.Length; i++)
                oldPages[i] = m_xtaMain.TabPages[i];
            m_xtaMain.TabPages.Clear();
            foreach (var oldPage in oldPages)
                oldPage.Dispose();
            // Empty conditions are filtered out; if none remain, the tab control is left with no
            // pages.
            foreach (var condition in SearchUtils.FilterEmptyCondition(Entity.Conditions))
            {
                // The tab number uses TabPages.Count + 1, read before the page is added, so the
                // first tab is 1, the second 2, and so on.
                var xtraTabPage = new XtraTabPage
                {
                    Text = LanguageService.GetString(LanguageConstants.SearchTab, m_xtaMain.TabPages.Count + 1),
                    Controls =
                    {
                        new CtrlQuery
                        {
                            // Enabled = false shows the condition without letting it be edited.
                            Condition = condition,
                            Dock = System.Windows.Forms.DockStyle.Fill,
                            Enabled = false
                        }
                    }
                };

                m_xtaMain.TabPages.Add(xtraTabPage);
                // Selection moves with each page added, so the last tab ends up selected.
                m_xtaMain.SelectedTabPage = xtraTabPage;
            }
        }

        #endregion

        #region Designer Generate

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Holds the per-condition pages and sits inside m_pnlSearchAdvanced, which fills the
        /// control.
        /// </summary>
        private XtraTabControl m_xtaMain;
        private PanelControl m_pnlSearchAdvanced;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, and only if they were created.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.m_pnlSearchAdvanced = new DevExpress.XtraEditors.PanelControl();
            this.m_xtaMain = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSearchAdvanced)).BeginInit();
            this.m_pnlSearchAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtaMain)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlSearchAdvanced
            // 
            this.m_pnlSearchAdvanced.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlSearchAdvanced.Appearance.Options.UseBackColor = true;
            this.m_pnlSearchAdvanced.Controls.Add(this.m_xtaMain);
            this.m_pnlSearchAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlSearchAdvanced.Location = new System.Drawing.Point(0, 0);
            this.m_pnlSearchAdvanced.LookAndFeel.SkinName = "Metropolis Dark";
            this.m_pnlSearchAdvanced.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_pnlSearchAdvanced.Name = "m_pnlSearchAdvanced";
            this.m_pnlSearchAdvanced.Size = new System.Drawing.Size(606, 1038);
            this.m_pnlSearchAdvanced.TabIndex = 84;
            // 
            // m_xtaMain
            // 
            this.m_xtaMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtaMain.Location = new System.Drawing.Point(2, 2);
            this.m_xtaMain.Name = "m_xtaMain";
            this.m_xtaMain.Size = new System.Drawing.Size(482, 827);
            this.m_xtaMain.TabIndex = 0;
            // 
            // CtrlSavedSearchPreviewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(527, 0);
            this.Controls.Add(this.m_pnlSearchAdvanced);
            this.Name = "CtrlSavedSearchPreviewer";
            this.Size = new System.Drawing.Size(606, 1038);
            this.Controls.SetChildIndex(this.m_pnlSearchAdvanced, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSearchAdvanced)).EndInit();
            this.m_pnlSearchAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_xtaMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
