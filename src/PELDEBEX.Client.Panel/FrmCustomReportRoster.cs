/*
 * Shows a roster's members in a read-only grid and exports that grid to an Excel file. The
 * constructor builds the controls, sets up icons, restores the saved layout, applies localized
 * captions and then hooks events. Callers then pass a roster to LoadCustomReport, which binds its
 * members and picks which of three columns sorts ascending and sits just after the icon column.
 * Two unbound columns, full name and category icon, are filled per row from each RosterMember, and
 * the address column shows its list as one "label:address" line per entry. The layout is saved
 * when the form closes, and the language handler is detached on dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using System.Text;

namespace PELDEBEX.Client.Panel;

public partial class FrmCustomReportRoster : XtraForm {

    /// <summary>
    /// Stays null until LoadCustomReport runs, so ReloadLanguage and ExportExcel must check for
    /// null before using it.
    /// </summary>
    private Roster                              m_roster ;

    public FrmCustomReportRoster() {
        InitializeComponent();
        Init() ;
        ReloadLanguage();
        RegisterEvents();
    }

    private void Init() {
        // Keeps sort, filter and grouping out of the stored layout, so the sort order always comes
        // from LoadCustomReport rather than from a restored layout.
        m_gridView.OptionsLayout.StoreDataSettings = false ;

        barManager1.Images    = ControlIconList.ImageList;
        m_exportButtonItem.ImageIndex = ControlIconList.Excel;

        Icon                  = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Roster]) ;

        m_iconRepositoryItemImageComboBox.SmallImages = ControlIconList.ImageList;
        // Each item's value equals its image index. The integer that
        // OnGridViewCustomUnboundColumnData puts in the icon column therefore selects the matching
        // glyph.
        m_iconRepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]{
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Company, ControlIconList.Company),
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Contact, ControlIconList.Contact),
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Preview, ControlIconList.Preview)
            });

        PELDEBEX.Client.Config.Layout.InstanceOf().LoadLayout(GetType().FullName, "FrmCustomReportRoster", this);
    }

    private void RegisterEvents() {
        LanguageService.LanguageChanged += ReloadLanguage;

        m_exportButtonItem.ItemClick                 += OnExportButtonItemClick;

        m_gridView.CustomUnboundColumnData         += OnGridViewCustomUnboundColumnData;
        m_gridView.CustomColumnDisplayText         += OnGridViewCustomColumnDisplayText;

        FormClosed                                 += OnCloseForm;
    }

    /// <summary>
    /// The previous cursor is restored in finally, so it comes back even if the dialog is cancelled
    /// or the export throws.
    /// </summary>
    private void OnExportButtonItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
        Cursor ncursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;
        try {
            if (e.Item == m_exportButtonItem) {
                ExportExcel() ;
            }
         
        }
        finally {
            Cursor.Current = ncursor;
        }
    }

    /// <summary>
    /// The default file name becomes the roster name when it is not blank. Otherwise it keeps
    /// "Report" or whatever name the dialog last returned. Any exception from ExportToXls is logged
    /// under this class's full name and reported with the file-already-opened message.
    /// </summary>
    private void ExportExcel() {
        if (!string.IsNullOrWhiteSpace(m_roster?.Name)) {
            m_saveFileDialog.FileName = m_roster.Name ;
        }
        if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK) {
            try {
                m_gridView.ExportToXls(m_saveFileDialog.FileName);
            } catch (Exception ex) {
                LOGGER.LogError(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.FullName);
                PELDEBEXMessageBox.Show(LanguageService.GetString(ConstantLanguageTag.MESSAGE_EXPORT_FILE_ALREADY_OPENED),
                                    LanguageService.GetString(ConstantLanguageTag.INFORMATION_DIALOG_CAPTION),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
            }
        }
    }


    /// <summary>
    /// The roster must be non-null, because its Members and Name are read directly. All three key
    /// columns lose their sort first, so no order from an earlier call remains. The chosen column
    /// is then set to ascending and placed at index 1, right after the icon column. For example,
    /// NAME_ASC gives Name at 1, Gubn at 3 and Moniker at 4. An enum value not handled by the
    /// switch leaves all three unsorted and their positions unchanged.
    /// </summary>
    public void LoadCustomReport(Roster roster , CustomReportRosterType orderType){
        m_roster = roster ;

        m_gridControl.DataSource = roster.Members ;
        Text = LanguageService.GetString(ConstantLanguageTag.MESSAGE_ROSTERS_MANAGE , LanguageService.GetString(ConstantLanguageTag.KEYWORD_QUERY) , m_roster.Name);

        m_nameGridColumn.SortOrder     = DevExpress.Data.ColumnSortOrder.None;
        m_monikerGridColumn.SortOrder  = DevExpress.Data.ColumnSortOrder.None;
        m_GUBNGridColumn.SortOrder     = DevExpress.Data.ColumnSortOrder.None;
        switch (orderType) {
            case CustomReportRosterType.MONIKER_ASC : {
                m_monikerGridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending ;
                m_monikerGridColumn.VisibleIndex = 1;
                m_GUBNGridColumn.VisibleIndex = 3;
                m_nameGridColumn.VisibleIndex = 4 ;
            }break;
            case CustomReportRosterType.NAME_ASC : {
                m_nameGridColumn.SortOrder     = DevExpress.Data.ColumnSortOrder.Ascending ;
                m_nameGridColumn.VisibleIndex = 1 ;
                m_GUBNGridColumn.VisibleIndex = 3;
                m_monikerGridColumn.VisibleIndex = 4 ; 
            }break;
            case CustomReportRosterType.GUBN_ASC : {
                m_GUBNGridColumn.SortOrder     = DevExpress.Data.ColumnSortOrder.Ascending ;
                m_GUBNGridColumn.VisibleIndex = 1 ;
                m_monikerGridColumn.VisibleIndex = 3;
                m_nameGridColumn.VisibleIndex = 4 ; 
            }break;
        }
        
    }

    /// <summary>
    /// The grid calls this for each row and unbound column. Only get-data requests are answered.
    /// Rows that are not a RosterMember get no value, and neither do entity types other than
    /// Company or Contact, so those rows show no icon.
    /// </summary>
    private void OnGridViewCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e) {
        if (e.Column == m_fullNameGridColumn && e.IsGetData) {
            RosterMember m = e.Row as RosterMember ;
            if (m== null) return ;
            e.Value = m.FullName ;
        } else if (e.Column == m_iconGridColumn && e.IsGetData) {
            RosterMember m = e.Row as RosterMember ;
            if (m== null) return ;
            if (m.EntityType == EntityType.Company) {
                e.Value = ControlIconList.Company ;
            } else if (m.EntityType == EntityType.Contact) {
                e.Value = ControlIconList.Contact ;
            }
        }
    }

    /// <summary>
    /// Each address is formatted through its own ToString. The trailing "\r\n" is cut off, so two
    /// entries give "L1:A\r\nL2:B" and an empty list gives "". A value that is not an
    /// IList&lt;PostAddress&gt; keeps the grid's default text.
    /// </summary>
    private void OnGridViewCustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e) {
        if (e.Column == m_PostAddressGridColumn) {
            IList<PostAddress> postAddress = e.Value as IList<PostAddress> ;
            if (postAddress == null) return ;
            StringBuilder sb =  new StringBuilder();

            foreach(PostAddress p in postAddress) {
                sb.Append(
                    string.Format("{0}:{1}\r\n" , p.Label , p)
                );
            }
            e.DisplayText = (sb.Length > 0 ? sb.ToString(0,sb.Length - 2) : sb.ToString()) ;
        }
    }

    /// <summary>
    /// Uses the same type name and key that Init passes to LoadLayout, so the next opening restores
    /// this layout.
    /// </summary>
    private void OnCloseForm(object? sender, EventArgs e) {
        PELDEBEX.Client.Config.Layout.InstanceOf().SaveLayout(GetType().FullName, "FrmCustomReportRoster", this);
    }

    /// <summary>
    /// LanguageChanged can be raised off the UI thread. BeginInvoke queues the update onto the
    /// form's thread without waiting, and the early return stops the controls being touched from
    /// the wrong thread.
    /// </summary>
    private void ReloadLanguage(object sender, string lan) {
        if (InvokeRequired) {
            BeginInvoke(new System.Action(ReloadLanguage));
            return;
        }
        ReloadLanguage();
    }

    private void ReloadLanguage() {
        if (m_roster !=null) {
            Text                 = LanguageService.GetString(ConstantLanguageTag.MESSAGE_ROSTERS_MANAGE , LanguageService.GetString(ConstantLanguageTag.KEYWORD_QUERY) , m_roster.Name);
        }
        m_GUBNGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_ROSTER_GUBN) ;
        m_monikerGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_ROSTER_NUMBER);
        m_fullNameGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_DESCRIPTION);
        m_nameGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_CATEGORY);
        m_PostAddressGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_ADDRESS); 
        m_EMailAddressGridColumn.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_EMAIL);
        m_exportButtonItem.Caption = LanguageService.GetString(ConstantLanguageTag.KEYWORD_EXPORT_TO_EXCEL); 
    }

    /// <summary>
    /// Detaching from the static LanguageChanged event stops the service from keeping a reference
    /// to this disposed form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            LanguageService.LanguageChanged -= ReloadLanguage;
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Inside a static initializer, GetCurrentMethod returns the static constructor, so the
    /// logger's category is this class.
    /// </summary>
    private static readonly ILogger LOGGER = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
}
