/*
 * Hosts the note log panel, which keeps its "created by me" and "shared with me" filter flags in
 * the shared NoteFilter object. Its grid layout is saved and restored under the type name. The
 * constructor runs the designer setup, loads the saved layout and rebuilds the filter submenu,
 * toolbar and context menu links. It then hooks Load so data loading starts only once the control
 * is loaded. Focus changes reach the previewer through Actions by module key rather than a held
 * reference.
 */
namespace PELDEBEX.Client.Panel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.ComponentModel;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;

[Module("Note.Modules.LogPanel")]
public class CtrlNoteLog : CtrlNoteBasePanel
{
    #region Private Fields

    /// <summary>
    /// Shared filter state: both filter property overrides read and write it, and SaveFilterConfig
    /// persists it.
    /// </summary>
    private readonly NoteFilter _config = NoteFilter.InstanceOf();
    private System.ComponentModel.IContainer? components = null;

    #endregion Private Fields

    #region Public Constructors

    public CtrlNoteLog()
    {
        InitializeComponent();
        InitializeNoteLog();
        // Registered last, so OnLoad only fires after the links and layout are already in place.
        InitializeEventHandler();
    }

    #endregion Public Constructors

    #region Protected Properties

    protected override bool IsLogPanel => true;

    #endregion Protected Properties

    #region Protected Methods

    protected override bool CreatedByMe
    {
        get => this._config.CreatedByMe;
        set => this._config.CreatedByMe = value;
    }

    protected override bool SharedWithMe
    {
        get => this._config.SharedWithMe;
        set => this._config.SharedWithMe = value;
    }

    protected override void SaveFilterConfig()
    {
        this._config.SaveConfig();
    }

    protected override void OnFocusedRowChanged(NoteListView listView)
    {
        base.OnFocusedRowChanged(listView);
        // Unlike the list panel, there is no toggle check, so every focus change sends a request.
        // A null view sends Guid.Empty.
        Actions.PerformAction("Note.Modules.Previewer", "CtrlNoteList", "SHOW_DETAIL", this, new PELDEBEX.Client.Framework.Default.EventArgs.IdEventArgs(listView?.Id ?? Guid.Empty));
    }

    #endregion Protected Methods

    #region Methods

    private void InitializeEventHandler()
    {
        this.Load += OnLoad;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Runs only when disposing is true. It uses the same type-name key that
            // InitializeNoteLog loads from, so the layout carries over to the next instance.
            this.SaveLayout(GetType().Name);

            if (components != null)
                components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion Methods

    #region Private Methods

    private void InitializeNoteLog()
    {
        this.SuspendLayout();

        // Restored before the links are rebuilt and before ChangeUILanguage runs.
        this.LoadLayout(this.GetType().Name);

        m_mnuFilter.LinksPersistInfo.Clear();
        m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
        m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));

        m_barMain.LinksPersistInfo.Clear();
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

        m_ppuMain.LinksPersistInfo.Clear();
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));

        this.ChangeUILanguage();

        this.ResumeLayout();
        this.PerformLayout();
    }

    /// <summary>
    /// Same as the list panel's setup, except that focus moves to new rows automatically and no
    /// splitter position is set.
    /// </summary>
    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(m_grdMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_grvMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_splMain)).BeginInit();
        m_splMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_grdMain
        // 
        this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
        this.m_grdMain.Size = new System.Drawing.Size(841, 398);
        // 
        // m_barMain
        // 
        m_barMain.OptionsBar.AllowQuickCustomization = false;
        m_barMain.OptionsBar.DisableClose = true;
        m_barMain.OptionsBar.DisableCustomization = true;
        m_barMain.OptionsBar.UseWholeRow = true;
        // 
        // grvMain
        // 
        this.m_grvMain.OptionsBehavior.Editable = false;
        this.m_grvMain.OptionsBehavior.ReadOnly = true;
        this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
        this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.m_grvMain.OptionsSelection.MultiSelect = true;
        this.m_grvMain.OptionsView.ShowFooter = true;
        this.m_grvMain.OptionsView.ShowGroupPanel = false;
        this.m_grvMain.OptionsView.ShowIndicator = false;
        // 
        // splMain
        // 
        this.m_splMain.Location = new System.Drawing.Point(0, 31);
        this.m_splMain.Size = new System.Drawing.Size(841, 398);
        // 
        // CtrlNoteBase
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "CtrlNoteBase";
        ((System.ComponentModel.ISupportInitialize)(m_grdMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_grvMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_splMain)).EndInit();
        m_splMain.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    /// <summary>
    /// Loading starts here rather than in the constructor, so it happens only after the control is
    /// loaded.
    /// </summary>
    private void OnLoad(object? sender, EventArgs e)
    {
        this.StartLoading();
    }

    #endregion Private Methods
}
