using System;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Properties;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace PELDEBEX.Client.Panel;

[Module("Phone.Modules.ListPanel")]
public class CtrlPhoneList : CtrlPhoneBasePanel
{
    private IModule m_mdlPhonePlay;

    private System.ComponentModel.IContainer components;

    public CtrlPhoneList()
    {
        //
        // This call is required by the Windows Form Designer.
        //
        InitializeComponent();

        InitializeComponent2();
    }

    private void InitializeComponent2()
    {
        SuspendLayout();
        m_mnuDirection.LinksPersistInfo.Clear();
        m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuIncoming));
        m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuOutgoing));
        m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDirectionBoth));
        m_barMain.LinksPersistInfo.Clear();
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuLevel, BarItemPaintStyle.CaptionGlyph));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDirection));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuDateBrowser, BarItemPaintStyle.CaptionGlyph));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPlay));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
        m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuShowPreview, true));
        m_ppuMain.LinksPersistInfo.Clear();
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPlay));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCut));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPaste));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
        m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));

        m_mnuShowPreview.Down = ItemListConfig.ShowPreview;
        ShowPreview(m_mnuShowPreview.Down);
        m_mdlPhonePlay = ModuleInfoCollection.InstanceOf()["Phone.Modules.Previewer"].CreateModule(this);
        var mdlUi = (System.Windows.Forms.UserControl)m_mdlPhonePlay;
        mdlUi.Dock = System.Windows.Forms.DockStyle.Fill;
        m_splMain.Panel2.Controls.Add(mdlUi);

        // 安装语言包
        ChangeUILanguage();

        ResumeLayout();
        PerformLayout();
    }

    protected override ItemListConfig ItemListConfig => ItemList.Phone;

    protected override void OnFocusedRowChanged(PhoneListView listView)
    {
        base.OnFocusedRowChanged(listView);
        if (m_mnuShowPreview.Down)
        {
            m_mdlPhonePlay?.PerformAction("SHOW_DETAIL", this,
                new PELDEBEX.Client.Framework.Default.EventArgs.IdEventArgs(listView?.Id ?? Guid.Empty));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ((System.ComponentModel.ISupportInitialize)(m_grdMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_grvMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsListView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_splMain)).BeginInit();
        m_splMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(m_pucDateBrowser)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_pnlTop)).BeginInit();
        this.SuspendLayout();
        // 
        // m_colStatus
        // 
        this.m_colStatus.OptionsColumn.FixedWidth = true;
        // 
        // m_colStartTime
        // 
        this.m_colStartTime.OptionsColumn.FixedWidth = true;
        // 
        // m_colDuration
        // 
        this.m_colDuration.OptionsColumn.FixedWidth = true;
        // 
        // m_colIcon
        // 
        this.m_colIcon.OptionsColumn.AllowSize = false;
        this.m_colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.m_colIcon.OptionsColumn.FixedWidth = true;
        this.m_colIcon.OptionsColumn.ShowCaption = false;
        this.m_colIcon.OptionsFilter.AllowFilter = false;
        // 
        // m_grdMain
        // 
        this.m_grdMain.Location = new System.Drawing.Point(0, 4);
        this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.m_repPictureEdit });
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
        this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(236,246, 255);
        this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
        this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(236,246, 255);
        this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
        this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(38, 109, 189);
        this.m_grvMain.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
        this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
        this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
        this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
        this.m_grvMain.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(105, 170, 225);
        this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
        this.m_grvMain.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
        this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
        this.m_grvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(247,251, 255);
        this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
        this.m_grvMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(83,155, 215);
        this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
        this.m_grvMain.OptionsBehavior.Editable = false;
        this.m_grvMain.OptionsBehavior.ReadOnly = true;
        this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
        this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.m_grvMain.OptionsSelection.MultiSelect = true;
        this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
        this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
        this.m_grvMain.OptionsView.ShowFooter = true;
        this.m_grvMain.OptionsView.ShowGroupPanel = false;
        this.m_grvMain.OptionsView.ShowIndicator = false;
        this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
        // 
        // m_splMain
        // 
        this.m_splMain.Location = new System.Drawing.Point(0, 31);
        this.m_splMain.Size = new System.Drawing.Size(1164, 693);
        // 
        // CtrlPhoneList
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "CtrlPhoneList";
        ((System.ComponentModel.ISupportInitialize)(m_grdMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_grvMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsListView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_splMain)).EndInit();
        m_splMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(m_pucDateBrowser)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_pnlTop)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
