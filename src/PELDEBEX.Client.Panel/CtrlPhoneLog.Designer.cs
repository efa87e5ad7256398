using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Properties;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using System;

namespace PELDEBEX.Client.Panel;

[Module("Phone.Modules.LogPanel")]
public class CtrlPhoneLog : CtrlPhoneBasePanel
{
    private readonly PhoneFilter m_objPhoneFilter = PhoneFilter.InstanceOf();

    private System.ComponentModel.IContainer components;

    public CtrlPhoneLog()
    {
        //
        // This call is required by the Windows Form Designer.
        //
        InitializeComponent();
        m_objPhoneFilter = PhoneFilter.InstanceOf();
        InitializeComponent2();
        InitializeComponent3();
    }

    private void InitializeComponent2()
    {
        this.SuspendLayout();
        this.LoadLayout("Phone.Modules.LogPanel.Layout");

        // 
        // mnuFilter
        // 
        this.m_mnuFilter.LinksPersistInfo.Clear();
        this.m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCreatedByMe));
        this.m_mnuFilter.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSharedToMe));
        // 
        // mnuPhone
        // 
        this.m_mnuPhone.LinksPersistInfo.Clear();
        this.m_mnuPhone.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPhoneAll));
        this.m_mnuPhone.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCallRecord));
        this.m_mnuPhone.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuVoicemail));

        //
        //mnuDirection
        //
        this.m_mnuDirection.LinksPersistInfo.Clear();
        this.m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuIncoming));
        this.m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuOutgoing));
        this.m_mnuDirection.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDirectionBoth));

        //
        //mnuKnownUnknown
        //
        this.m_mnuKnownUnknown.LinksPersistInfo.Clear();
        this.m_mnuKnownUnknown.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuKnown));
        this.m_mnuKnownUnknown.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuUnknown));
        this.m_mnuKnownUnknown.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuKnownBoth));

        //
        //barMain
        //
        this.m_barMain.LinksPersistInfo.Clear();
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFilter));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPhone));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDirection));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuKnownUnknown));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuColumnChooser));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit, true));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPlay));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPopulate, true));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));
        this.m_barMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuSearch, true));

        // 
        // ppuMain
        // 
        this.m_ppuMain.LinksPersistInfo.Clear();
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuEdit));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuCopy));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPasteItem));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuDelete));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuFind));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPopulate));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuPlay));
            this.m_ppuMain.LinksPersistInfo.Add(new LinkPersistInfo(m_mnuNewItem, true));

        // 安装语言包
        ChangeUILanguage();

        this.ResumeLayout();
        this.PerformLayout();
    }
    private void InitializeComponent3()
    {
        this.Load += this.BasePanel_Load;
    }
        
    protected override bool IsLogPanel => true;

    protected override bool CreatedByMe
    {
        get => m_objPhoneFilter.CreatedByMe;
        set => m_objPhoneFilter.CreatedByMe = value;
    }

    protected override bool SharedWithMe
    {
        get => m_objPhoneFilter.SharedWithMe;
        set => m_objPhoneFilter.SharedWithMe = value;
    }

    protected override PhoneShowOptions PhoneShowOptions
    {
        get => m_objPhoneFilter.ShowPhoneOptions;
        set => m_objPhoneFilter.ShowPhoneOptions = value;
    }

    protected override void SaveFilterConfig()
    {
        m_objPhoneFilter.SaveConfig();
    }

    protected override void OnFocusedRowChanged(ServerCluster.Module.PhoneListView listView)
    {
        base.OnFocusedRowChanged(listView);
        Actions.PerformAction("Phone.Modules.Previewer", "Close", "SHOW_DETAIL", this,
            new Client.Framework.Default.EventArgs.IdEventArgs(listView?.Id ?? Guid.Empty));
    }

    private new void BasePanel_Load(object sender, EventArgs e)
    {
        StartLoading();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            SaveLayout("Phone.Modules.LogPanel.Layout");
            if (components != null)
            {
                components.Dispose();
            }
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
        this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.m_repPictureEdit });
        this.m_grdMain.Size = new System.Drawing.Size(1164, 693);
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
        this.m_splMain.Size = new System.Drawing.Size(1164, 693);
        // 
        // CtrlPhoneLog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "CtrlPhoneLog"; 
        ((System.ComponentModel.ISupportInitialize)(m_grdMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_grvMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_bdsListView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(m_splMain)).EndInit();
        m_splMain.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
        
}
