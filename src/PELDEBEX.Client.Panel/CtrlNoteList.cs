/*
 * Hosts the note list panel together with a previewer beside it. The constructor runs the designer
 * setup first, then rebuilds the toolbar and context menu links. It sets the preview toggle from
 * the note list settings, then creates the previewer module by its registry key and docks it into
 * the right split pane. Each focus change in the grid sends a SHOW_DETAIL request to that
 * previewer, but only while the preview toggle is pressed.
 */
namespace PELDEBEX.Client.Panel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;

[Module("Note.Modules.ListPanel")]
public class CtrlNoteList : CtrlNoteBasePanel
{
    #region Private Fields

    /// <summary>
    /// Assigned in InitializeNoteList and null until then, so the null-conditional call in
    /// OnFocusedRowChanged skips any focus change raised earlier.
    /// </summary>
    private IModule? _previewModule = null;
    private System.ComponentModel.IContainer? components = null;

    #endregion Private Fields

    #region Public Constructors

    public CtrlNoteList()
    {
        // Designer setup must run first so that the bars, grid and split container exist before
        // InitializeNoteList replaces their links.
        InitializeComponent();
        InitializeNoteList();
    }

    #endregion Public Constructors

    #region Protected Properties

    /// <summary>
    /// InitializeNoteList reads the saved ShowPreview value from this config.
    /// </summary>
    protected override ItemListConfig ItemListConfig => ItemList.Note;

    #endregion Protected Properties

    #region Protected Methods

    protected override void OnFocusedRowChanged(NoteListView listView)
    {
        base.OnFocusedRowChanged(listView);

        // With the toggle up, focus changes send nothing, so the previewer keeps showing the last
        // note it received.
        if (m_mnuShowPreview.Down)
        {
            // A null view sends Guid.Empty rather than skipping the request.
            _previewModule?.PerformAction("SHOW_DETAIL", this, new IdEventArgs(listView?.Id ?? Guid.Empty));
        }
    }

    #endregion Protected Methods

    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion Protected Methods

    #region Private Methods

    private void InitializeNoteList()
    {
        this.SuspendLayout();

        // Clearing first drops any links set earlier. A second argument of true starts a new
        // group, which puts a separator before Edit, New Item, Show Preview and Search.
        m_barMain.LinksPersistInfo.Clear();
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuLevel, BarItemPaintStyle.CaptionGlyph));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuDateBrowser, BarItemPaintStyle.CaptionGlyph));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

        m_ppuMain.LinksPersistInfo.Clear();
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPaste));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));

        // The stored setting drives both the toggle state and ShowPreview. This runs before the
        // previewer exists, so no SHOW_DETAIL request can be sent yet.
        m_mnuShowPreview.Down = this.ItemListConfig.ShowPreview;
        this.ShowPreview(m_mnuShowPreview.Down);

        // The cast assumes the created module is a UserControl. Any other type throws
        // InvalidCastException here.
        _previewModule = ModuleInfoCollection.InstanceOf()["Note.Modules.Previewer"].CreateModule(this);
        UserControl UserControl = (UserControl)_previewModule;
        UserControl.Dock = DockStyle.Fill;
        m_splMain.Panel2.Controls.Add(UserControl);

        this.ChangeUILanguage();

        this.ResumeLayout();
        this.PerformLayout();
    }

    /// <summary>
    /// Sets up a read-only, multi-select grid with a footer. The splitter is placed at 600 of the
    /// 841-pixel width, so the previewer pane starts at 241 pixels.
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
        this.m_grdMain.Size = new System.Drawing.Size(841, 533);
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
        this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.m_grvMain.OptionsSelection.MultiSelect = true;
        this.m_grvMain.OptionsView.ShowFooter = true;
        this.m_grvMain.OptionsView.ShowGroupPanel = false;
        this.m_grvMain.OptionsView.ShowIndicator = false;
        // 
        // splMain
        // 
        this.m_splMain.Location = new System.Drawing.Point(0, 31);
        this.m_splMain.Size = new System.Drawing.Size(841, 533);
        this.m_splMain.SplitterPosition = 600;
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

    #endregion Private Methods
}
