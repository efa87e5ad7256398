/*
 * Shows the members of a roster in a DevExpress grid and lets the user edit names, company display
 * names and chosen postal addresses through popup editors, delete members, and start exports,
 * label printing, reports or a new gathering for the roster. Bind wraps the view model's member
 * list in a BindingList, so grid deletions also leave the entity's Members list. Every edit
 * records the member in an update set, and every deletion moves it into a delete set. A save step
 * reads both sets through UpdatedRosterMembers and DeletedRosterMembers and empties them with the
 * two Clear methods. After each tracked change the control raises OnPropertyChanged("Roster"),
 * always after the sets have been updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.Extensions.Logging;
using PrintLabelWindows;
using RosterReportWindows;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Framework.Gathering.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using EventArgs = System.EventArgs;

using Keys = System.Windows.Forms.Keys;
using BaseView = DevExpress.XtraGrid.Views.Base.BaseView;
using Constants = PELDEBEX.ServerCluster.Property.Constants;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// Roster member editor: the grid columns come from InitializeComponent, icons and static setup
/// from InitializeControls, and all runtime handlers from InitializeEvents.
/// </summary>
public class CtrlRosterMember : CtrlRosterMemberBase
{
    #region Class Members

    /// <summary>
    /// Logger for this type, found through reflection; the export error path uses it.
    /// </summary>
    private static readonly ILogger Log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    /// <summary>
    /// Members edited since the last Bind or ClearUpdatedRosterMembers, keyed by member Id. The
    /// handlers assign through the indexer, so repeated edits to the same member keep a single
    /// entry, and Delete takes the member out again.
    /// </summary>
    private readonly IDictionary<Guid, RosterMember> _actionRosterMembers;
    /// <summary>
    /// Members removed from the grid since the last Bind or ClearDeletedRosterMembers. Delete
    /// throws if an Id is already in this set.
    /// </summary>
    private readonly IDictionary<Guid, RosterMember> _deleteRosterMembers;
    private readonly bool _enableEvents = true;
    /// <summary>
    /// The grid's data source. It wraps viewModel.Entity.Members rather than copying it, so rows
    /// removed through the grid also leave the entity's list.
    /// </summary>
    private BindingList<RosterMember> _items;
    /// <summary>
    /// Clone of the address shown in the post-address popup. UpdateAddressTypes binds the text
    /// boxes to this clone, so typing changes the clone and not the member's own address object.
    /// </summary>
    private PostAddress _postAddress;

    #endregion

    #region Designer Members

    private IContainer components;
    private GridControl m_grdData;
    private GridView m_gridView;
    private GridColumn colImage;
    private GridColumn colTitle;
    private GridColumn colFirstName;
    private GridColumn colLastName;
    private GridColumn colNames;
    private GridColumn colCompany;
    private GridColumn colPostAddress;
    private GridColumn colRsvpStatus;
    private RepositoryItemPopupContainerEdit m_ticPopupContactControl;
    private RepositoryItemPopupContainerEdit m_ripcePostAddress;
    private RepositoryItemImageComboBox m_riicbEntityType;
    private PopupContainerControl m_pccLocation;
    private SimpleButton m_btnCompanyOK;
    private LabelControl m_lblCompanyLastName;
    private TextEdit m_txtCompanyLastName;
    private LabelControl m_lblCompanyFirstName;
    private TextEdit m_txtCompanyFirstName;
    private PopupContainerControl m_pccPostAddress;
    private TextEdit m_txtAddressRegion;
    private TextEdit m_txtAddressCountry;
    private SimpleButton m_btnAddressOK;
    private LabelControl m_lblAddressCountry;
    private TextEdit m_txtAddressCity;
    private LabelControl m_lblAddressCity;
    private TextEdit m_txtAddressZip;
    private LabelControl m_lblAddressZip;
    private TextEdit m_txtAddressStreet2;
    private LabelControl m_lblAddressStreet2;
    private LabelControl m_lblAddressRegion;
    private TextEdit m_txtAddressStreet1;
    private LabelControl m_lblAddressStreet;
    private ComboBoxEdit m_cboAddressType;
    private LabelControl m_lblAddressType;
    private RepositoryItemComboBox m_ricbAddressType;
    private PopupMenu m_pmGridMenu;
    private BarManager m_tool;
    private Bar m_barTools;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarButtonItem m_tiDelete;
    private LabelControl m_lblCompanyMiddleName;
    private TextEdit m_txtCompanyMiddleName;
    private LabelControl m_lblCompanyTitle;
    private TextEdit m_txtCompanyTitle;
    private BarButtonItem m_tiExport;
    private BarButtonItem m_tiRosterToGathering;
    private BarEditItem m_beiSearch;
    private RepositoryItemSearchControl m_risSearch;
    private RepositoryItemImageComboBox m_riitAddressType;
    private SaveFileDialog m_sfdExportXls;
    private PopupContainerControl m_pccCheckList;
    private RepositoryItemPopupContainerEdit m_ripceCheckList;
    private CheckedListBoxControl m_chkEventList;
    private SimpleButton m_btnCheckListOK;
    private BarButtonItem m_tiFindInContact;
    private GridColumn colViewEditPreview;
    private PanelControl m_pnlPreview;
    private FlowLayoutPanel m_flpPreview;
    private LabelControl lblPreview;
    private BarButtonItem m_tiLabelPrint;
    private GridColumn colShowCompany;
    private RepositoryItemCheckEdit m_richkShowCompany;
    private RepositoryItemPopupContainerEdit m_ticPopupCompanyControl;
    private PopupContainerControl m_pccCompany;
    private SimpleButton m_btnCompanyDisplayNameOK;
    private LabelControl m_lblCompanyDisplayName;
    private TextEdit m_txtCompanyDisplayName;
    private BarButtonItem m_tiUnderlyingExport;
    private BarButtonItem m_tiDiscountExport;
    private BarSubItem m_tiToolOperations;
    private BarButtonItem m_tiDataExtract;
    private TextEdit m_txtAddressStreet4;
    private LabelControl m_lblAddressStreet4;
    private TextEdit m_txtAddressStreet3;
    private LabelControl m_lblAddressStreet3;

    #endregion

    #region Class Constructors

    public CtrlRosterMember()
    {
        // Creates the designer controls and wires the popup editors' QueryPopUp and
        // QueryResultValue handlers and the OK buttons' Click handlers.
        InitializeComponent();

        // Must be after all controls have been created but before the
        // event handlers have been attached to ensure the correct order of
        // events.
        InitializeControls();

        // Attach/detach events here.
        InitializeEvents();

        // Both tracking sets start empty and are emptied again by every Bind.
        _actionRosterMembers = new Dictionary<Guid, RosterMember>();
        _deleteRosterMembers = new Dictionary<Guid, RosterMember>();
    }

    #endregion

    #region Class Properties

    /// <summary>
    /// Builds a new list of the tracked values on each call, so changing the returned list does not
    /// change what is tracked.
    /// </summary>
    public IList<RosterMember> UpdatedRosterMembers => _actionRosterMembers.Values.ToList();

    public IList<RosterMember> DeletedRosterMembers => _deleteRosterMembers.Values.ToList();

    #endregion

    #region Class Methods

    /// <summary>
    /// Runs once from the constructor. It assigns toolbar icons from the shared image list and
    /// hides the gathering button when that client feature is off. It also sets up the image combo
    /// that draws the unbound icon columns, and hides the preview panel.
    /// </summary>
    private void InitializeControls()
    {
        SuspendLayout();

        m_tool.Images = ControlIconList.ImageList;
        m_tiDelete.ImageIndex = ControlIconList.Remove;
        m_tiExport.ImageIndex = ControlIconList.Excel;
        m_tiRosterToGathering.ImageIndex = ControlIconList.Gathering;
        m_tiFindInContact.ImageIndex = ControlIconList.FindEntity;
        m_tiLabelPrint.ImageIndex = ControlIconList.Print;
        m_tiToolOperations.ImageIndex = ControlIconList.Report;
        m_tiDiscountExport.ImageIndex = ControlIconList.Report;
        m_tiUnderlyingExport.ImageIndex = ControlIconList.Report;
        m_tiDataExtract.ImageIndex = ControlIconList.Report;
        // BarItemVisibility.Never removes the gathering button entirely, so OnBarClick cannot
        // receive it while the feature is disabled.
        m_tiRosterToGathering.Visibility =
            Global.Global.IsEnabled(ClientFeatureType.Gathering) ? BarItemVisibility.Always : BarItemVisibility.Never;

        // These three names must match the PostAddressCheckItem properties Description,
        // PostAddress and IsChecked. The checked list reads them by name, so renaming a property
        // breaks the popup.
        m_chkEventList.DisplayMember = "Description";
        m_chkEventList.ValueMember = "PostAddress";
        m_chkEventList.CheckMember = "IsChecked";

        m_riitAddressType.SmallImages = ControlIconList.ImageList;
        // Each item's value equals its image index. A cell whose unbound value is
        // ControlIconList.Company therefore draws the company glyph. Both colImage and
        // colViewEditPreview use this editor, and OnCustomUnboundColumnData supplies those values.
        m_riitAddressType.Items.AddRange(new[]
        {
            new ImageComboBoxItem(string.Empty, ControlIconList.Company, ControlIconList.Company),
            new ImageComboBoxItem(string.Empty, ControlIconList.Contact, ControlIconList.Contact),
            new ImageComboBoxItem(string.Empty, ControlIconList.Preview, ControlIconList.Preview)
        });
        // Keeps sorting, grouping, filter and summary settings out of saved grid layouts, so a
        // restored layout carries only the visual arrangement.
        m_gridView.OptionsLayout.StoreDataSettings = false;
        // Hide preview panel until it's needed.
        m_pnlPreview.Visible = false;
        ChangeUILanguage();

        ResumeLayout();
        PerformLayout();
    }

    /// <summary>
    /// Every toolbar button shares OnBarClick, which tells them apart by item identity. The grid
    /// events cover the context menu, focus-driven button state, per-row editors, unbound values,
    /// address display text, the Delete key and clicks on the icon columns.
    /// </summary>
    private void InitializeEvents()
    {
        m_tiDelete.ItemClick += OnBarClick;
        m_tiExport.ItemClick += OnBarClick;
        m_tiRosterToGathering.ItemClick += OnBarClick;
        m_tiFindInContact.ItemClick += OnBarClick;
        m_tiLabelPrint.ItemClick += OnBarClick;
        m_tiDiscountExport.ItemClick += OnBarClick;
        m_tiDataExtract.ItemClick += OnBarClick;
        m_tiUnderlyingExport.ItemClick += OnBarClick;

        m_gridView.PopupMenuShowing += OnPopupMenuShowing_Roster;
        m_gridView.FocusedRowChanged += OnFocusRowChanged_Grid;
        m_gridView.CustomRowCellEdit += OnCustomRowCellEdit_Grid;
        m_gridView.CellValueChanging += OnCellValueChanging;
        m_gridView.CustomUnboundColumnData += OnCustomUnboundColumnData;
        m_gridView.CustomColumnDisplayText += OnCustomColumnDisplayText;
        m_gridView.KeyDown += OnKeyDown_Grid;
        m_gridView.Click += OnClick_Gridview;
        m_gridView.DoubleClick += OnDoubleClick_GridView;
    }

    /// <summary>
    /// The base Bind runs first. After that the member list becomes the grid source, and both
    /// tracking sets are emptied. Any edits or deletions not yet read by a save are therefore
    /// dropped when a new view model is bound.
    /// </summary>
    public override void Bind(RosterViewModel viewModel)
    {
        base.Bind(viewModel);

        // Bind using a BindingList, instead of binding List control, so that 
        // removed items are automatically tracked and removed.
        _items = new BindingList<RosterMember>(viewModel.Entity.Members);
        m_grdData.DataSource = _items;

        _actionRosterMembers.Clear();
        _deleteRosterMembers.Clear();
    }

    /// <summary>
    /// Empties only the update set; deletions stay tracked until ClearDeletedRosterMembers is
    /// called.
    /// </summary>
    public void ClearUpdatedRosterMembers()
    {
        _actionRosterMembers.Clear();
    }

    public void ClearDeletedRosterMembers()
    {
        _deleteRosterMembers.Clear();
    }

    #endregion

    #region Events Handling

    /// <summary>
    /// The context menu opens only when the right-click hits a row. That row is focused first, so
    /// the menu's Find and Delete commands act on the clicked member and not on the row that was
    /// focused before. e.Point is in grid coordinates, so it is converted to screen coordinates for
    /// ShowPopup.
    /// </summary>
    private void OnPopupMenuShowing_Roster(object sender, PopupMenuShowingEventArgs e)
    {
        if (e.HitInfo.InRow)
        {
            GridView gridView = (GridView)sender;
            gridView.FocusedRowHandle = e.HitInfo.RowHandle;
            Point pt = gridView.GridControl.PointToScreen(e.Point);
            m_pmGridMenu.ShowPopup(pt, gridView.GridControl);
        }
    }

    /// <summary>
    /// Shows a wait cursor for the duration of the command and restores the previous cursor in
    /// finally, even if the command throws. The Reports submenu and the search box are not in the
    /// chain, so clicks on them do nothing here.
    /// </summary>
    private void OnBarClick(object sender, ItemClickEventArgs e)
    {
        Cursor cursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;

        try
        {
            if (e.Item == m_tiDelete)
            {
                Delete();
            }
            else if (e.Item == m_tiExport)
            {
                ExportToExcel();
            }
            else if (e.Item == m_tiRosterToGathering)
            {
                NewEvent();
            }
            else if (e.Item == m_tiFindInContact)
            {
                FindInContact();
            }
            else if (e.Item == m_tiLabelPrint)
            {
                PrintLabel();
            }
            else if (e.Item == m_tiDiscountExport)
            {
                ExportData(CustomReportRosterType.DiscountOffer);
            }
            else if (e.Item == m_tiUnderlyingExport)
            {
                ExportData(CustomReportRosterType.UnderlyingImporter);
            }
            else if (e.Item == m_tiDataExtract)
            {
                ExportData(CustomReportRosterType.DataExtract);
            }
        }
        finally
        {
            Cursor.Current = cursor;
        }
    }

    /// <summary>
    /// Does nothing without a bound entity. Otherwise it opens the custom report window for the
    /// whole roster entity, with the chosen report type. DiscountOffer, UnderlyingImporter and
    /// DataExtract all arrive through OnBarClick.
    /// </summary>
    private void ExportData(CustomReportRosterType customReportRosterType)
    {
        if (ViewModel?.Entity == null)
        {
            return;
        }

        CustomReportWindowCache.ShowCustomReport(new CustomReportArgs(ViewModel?.Entity, customReportRosterType),
            false);
    }

    /// <summary>
    /// Opens the label printing window for the whole roster. Which addresses are printed depends on
    /// each member's chosen PostAddresses and ShowCompanyInPrintLabel flag, as edited in this grid.
    /// </summary>
    private void PrintLabel()
    {
        if (ViewModel?.Entity == null)
        {
            return;
        }

        PrintLabelWindowCache.ShowPrintLabel(new PrintLabelArgs(ViewModel?.Entity), false);
    }

    /// <summary>
    /// Acts on the focused row only. The member's entity type is converted into EntityType through
    /// its name, which throws ArgumentException if no member has that name. The type and EntityId
    /// then go to ShowEntityItemFromEvent.
    /// </summary>
    private void FindInContact()
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        Entity entity = new((EntityType)Enum.Parse(typeof(EntityType), rosterMember.EntityType.ToString()),
            rosterMember.EntityId);
        ShowEntityItemFromEvent(entity);
    }

    /// <summary>
    /// Looks the entity up with CommonDB.GetEntityItem. If nothing is found, it shows the
    /// out-of-date warning and stops. Otherwise it asks the shell to show the navigation section
    /// for the converted entity type, then to select the item. From FindInContact, item is always
    /// null, so the first argument form is used.
    /// </summary>
    private void ShowEntityItemFromEvent(Entity entity, Item item = null)
    {
        IEntityItem entityItem = CommonDB.GetEntityItem(entity);
        if (entityItem == null)
        {
            PELDEBEXMessageBox.Show(
                LanguageService.GetString("EventListOutOfDateMsg"),
                LanguageService.GetString("EventListOutOfDateDescMsg"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        SelectItemsArgs args;
        if (item == null)
        {
            // Without an Item, the selection names only the entity type and the single found
            // entity item.
            args = new SelectItemsArgs(entity.EntityType, new[] { entityItem });
        }
        else
        {
            List<IEntityItem> entityItems = new() { entityItem };
            args = new SelectItemsArgs(entity.EntityType, item.ItemType, entityItems, item);
        }

        Actions.PerformAction("ShowNavBarItem", this,
            new ShowNavBarItemArgs(PELDEBEX.Client.Framework.Main.Shell.Types.Utils.ConvertEntityType(entity.EntityType)));
        Actions.PerformAction("SelectItem", this, args);
    }

    /// <summary>
    /// Removes the focused member after a Yes/No confirmation; only a No answer cancels. Example:
    /// if member A was edited, it sits in the update set. Deleting A removes it from that set and
    /// adds it to the delete set, so a save sees A only as deleted.
    /// </summary>
    private void Delete()
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        if (PELDEBEXMessageBox.Show(LanguageService.GetString("DelContactForRosterQuestion", rosterMember.FullName),
                LanguageService.GetString("DelContactForRosterCaption"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
        {
            return;
        }

        // A deleted member must not also be reported as updated.
        if (_actionRosterMembers.ContainsKey(rosterMember.Id))
        {
            _actionRosterMembers.Remove(rosterMember.Id);
        }

        // A row still shown in the grid should never already be in the delete set, so this state
        // is treated as a broken invariant.
        if (_deleteRosterMembers.ContainsKey(rosterMember.Id))
        {
            throw new Exception("Should not get here.");
        }

        _deleteRosterMembers.Add(rosterMember.Id, rosterMember);
        // DeleteRow removes the item from the BindingList, and through it from the entity's
        // Members list. The member object itself is kept alive only by the delete set.
        m_gridView.DeleteRow(m_gridView.FocusedRowHandle);
        // Must put OnPropertyChanged() after changes above to allow 'Save' to work properly.
        OnPropertyChanged("Roster");
    }

    /// <summary>
    /// Asks the main form to compose a new gathering seeded with the roster's Id and Name. This
    /// control is passed along as the requester.
    /// </summary>
    private void NewEvent()
    {
        if (ViewModel?.Entity == null)
        {
            return;
        }

        Actions.PerformAction("ComposeNewGathering", Global.Global.FrmMain,
            new ComposeNewGatheringArgs(ViewModel.Entity.Id,
                ViewModel?.Entity.Name, this));
    }

    /// <summary>
    /// Suggests the roster name as the file name when it is not blank. Otherwise it keeps the
    /// dialog's previous name, which is "Roster" at first. The grid view is written to .xls as
    /// currently shown. Failures are logged and reported to the user and not rethrown; cancelling
    /// the dialog exports nothing.
    /// </summary>
    private void ExportToExcel()
    {
        if (!string.IsNullOrWhiteSpace(ViewModel?.Entity?.Name))
        {
            m_sfdExportXls.FileName = ViewModel?.Entity.Name;
        }

        if (m_sfdExportXls.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        try
        {
            m_gridView.ExportToXls(m_sfdExportXls.FileName);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Error exporting to Excel.");
            PELDEBEXMessageBox.Show(LanguageService.GetString("ExportExcelErrMsg"),
                LanguageService.GetString("ExportExcelErrMsgCaption"),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }
    }

    /// <summary>
    /// Delete and Find are enabled exactly when at least one row is selected. BeginUpdate and
    /// EndUpdate batch the toolbar repaint, and the finally block guarantees EndUpdate. Focus
    /// changes call this method.
    /// </summary>
    private void UpdateBarStatus()
    {
        try
        {
            m_tool.BeginUpdate();
            if (m_gridView.SelectedRowsCount == 0)
            {
                m_tiDelete.Enabled
                    = m_tiFindInContact.Enabled = false;
            }
            else
            {
                m_tiDelete.Enabled
                    = m_tiFindInContact.Enabled = true;
            }
        }
        finally
        {
            m_tool.EndUpdate();
        }
    }

    /// <summary>
    /// Repaints every grid row whose member Id appears in rosterMembers, so changes made elsewhere
    /// to those objects become visible. The argument must really be a List&lt;RosterMember&gt;, or
    /// the cast throws InvalidCastException. The cost grows with rows times list length.
    /// </summary>
    public void UpdateRosterMembers(IList<RosterMember> rosterMembers)
    {
        for (int i = 0; i < m_gridView.RowCount; i++)
        {
            RosterMember model = m_gridView.GetRow(i) as RosterMember;
            if (model == null)
            {
                continue;
            }

            // FindIndex returns -1 when no element matches, so only rows with a matching Id are
            // refreshed.
            if (((List<RosterMember>)rosterMembers).FindIndex(e => e.Id == model.Id) != -1)
            {
                m_gridView.RefreshRow(i);
            }
        }
    }

    #endregion

    #region widget

    /// <summary>
    /// QueryPopUp handler of the contact name editor (m_ticPopupContactControl), whose popup is
    /// m_pccLocation. It copies the focused member's title, first, last and middle name into the
    /// popup text boxes.
    /// </summary>
    private void OnQueryPopUp_Company(object sender, CancelEventArgs e)
    {
        // Don't process if this is called from the control Validate because it's a bug in the control.  When the user
        // enter a value in the editor and click on the 'Save' icon in the main menu, it calls
        // the control Validate and then this event.
        if (m_pccLocation.OwnerEdit == null)
        {
            return;
        }

        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        m_txtCompanyTitle.Text = rosterMember.Title;
        m_txtCompanyFirstName.Text = rosterMember.FirstName;
        m_txtCompanyLastName.Text = rosterMember.LastName;
        m_txtCompanyMiddleName.Text = rosterMember.MiddleName;
    }

    /// <summary>
    /// Runs when the contact name popup closes with acceptance. It writes the four text boxes back
    /// into the focused member, changing it in place, and returns FullName as the cell's new value.
    /// </summary>
    private void OnQueryResultValue_Company(object sender, QueryResultValueEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        rosterMember.Title = m_txtCompanyTitle.Text;
        rosterMember.FirstName = m_txtCompanyFirstName.Text;
        rosterMember.LastName = m_txtCompanyLastName.Text;
        rosterMember.MiddleName = m_txtCompanyMiddleName.Text;

        e.Value = rosterMember.FullName;
    }

    /// <summary>
    /// Supplies values only when the grid reads a cell (IsGetData); set requests are ignored. The
    /// name column shows FullName. The preview column always holds the preview icon index, and
    /// colImage holds the company or contact icon index.
    /// </summary>
    private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
        if (e.Column == colNames && e.IsGetData)
        {
            RosterMember rosterMember = e.Row as RosterMember;
            if (rosterMember == null)
            {
                return;
            }

            e.Value = rosterMember.FullName;
        }

        if (e.Column == colViewEditPreview && e.IsGetData)
        {
            e.Value = ControlIconList.Preview;
        }

        if (e.Column == colImage && e.IsGetData)
        {
            RosterMember rosterMember = e.Row as RosterMember;
            if (rosterMember == null)
            {
                return;
            }

            // Entity types other than Company and Contact leave the value unset, so no glyph is
            // drawn for them. Because colImage sorts by value, sorting it groups companies and
            // contacts.
            if (rosterMember.EntityType == EntityType.Company)
            {
                e.Value = ControlIconList.Company;
            }
            else if (rosterMember.EntityType == EntityType.Contact)
            {
                e.Value = ControlIconList.Contact;
            }
        }
    }

    /// <summary>
    /// Rebinds all eight address text boxes to the given address. Each binding is cleared before it
    /// is added, because WinForms refuses a second binding to the same control property.
    /// OnPropertyChanged writes every keystroke straight into addr.
    /// </summary>
    private void UpdateAddressTypes(PostAddress addr)
    {
        m_txtAddressStreet1.DataBindings.Clear();
        m_txtAddressStreet1.DataBindings.Add("EditValue", addr, "Street1", false,
            DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressStreet2.DataBindings.Clear();
        m_txtAddressStreet2.DataBindings.Add("EditValue", addr, "Street2", false,
            DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressStreet3.DataBindings.Clear();
        m_txtAddressStreet3.DataBindings.Add("EditValue", addr, "Street3", false,
            DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressStreet4.DataBindings.Clear();
        m_txtAddressStreet4.DataBindings.Add("EditValue", addr, "Street4", false,
            DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressZip.DataBindings.Clear();
        m_txtAddressZip.DataBindings.Add("EditValue", addr, "Zip", false, DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressCity.DataBindings.Clear();
        m_txtAddressCity.DataBindings.Add("EditValue", addr, "City", false, DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressRegion.DataBindings.Clear();
        m_txtAddressRegion.DataBindings.Add("EditValue", addr, "Region", false,
            DataSourceUpdateMode.OnPropertyChanged);
        m_txtAddressCountry.DataBindings.Clear();
        m_txtAddressCountry.DataBindings.Add("EditValue", addr, "Country", false,
            DataSourceUpdateMode.OnPropertyChanged);
    }

    /// <summary>
    /// QueryPopUp handler of m_ripcePostAddress. The OwnerEdit guard skips calls that do not come
    /// from an open popup. It clears the address combo's items and gives a member with no addresses
    /// one empty address, which changes the member. It then clones the first address and binds the
    /// text boxes to that clone.
    /// </summary>
    private void OnQueryPopUp_PostAddress(object sender, CancelEventArgs e)
    {
        // Don't process if this is called from the control Validate because it's a bug in the control.  When the user
        // enter a value in the editor and click on the 'Save' icon in the main menu, it calls
        // the control Validate and then this event.
        if (m_pccPostAddress.OwnerEdit == null)
        {
            return;
        }

        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        m_cboAddressType.Properties.Items.Clear();

        if (rosterMember.PostAddresses.Count == 0)
        {
            rosterMember.PostAddresses.Add(new PostAddress());
        }

        // Index 0 is always valid here, because an empty list was filled just above.
        _postAddress = rosterMember.PostAddresses[0].Clone();
        UpdateAddressTypes(_postAddress);
    }

    /// <summary>
    /// Sets the cell value to the string form of the member's address collection. The clone edited
    /// in _postAddress is not written back to the member in this handler.
    /// </summary>
    private void OnQueryResultValue_PostAddress(object sender, QueryResultValueEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        e.Value = rosterMember.PostAddresses?.ToString();
    }

    /// <summary>
    /// Switching the combo's selection replaces the edited clone with a fresh clone of the chosen
    /// address and rebinds the text boxes to it.
    /// </summary>
    private void OnSelectedIndexChanged_AddressType(object sender, EventArgs e)
    {
        PostAddress selectedAddress = m_cboAddressType.SelectedItem as PostAddress;
        if (selectedAddress == null)
        {
            return;
        }

        _postAddress = selectedAddress.Clone();
        UpdateAddressTypes(_postAddress);
    }

    /// <summary>
    /// Click handler of the name popup's OK button (m_btnCompanyOK). ClosePopup closes with
    /// acceptance, which raises OnQueryResultValue_Company. It relies on the popup being open,
    /// since OwnerEdit is used without a null check.
    /// </summary>
    private void OnClick_PostAddress(object sender, EventArgs e)
    {
        m_pccLocation.OwnerEdit.ClosePopup();
    }

    /// <summary>
    /// OK button of the company display name popup; accepting it raises PostCompanyDisplayName.
    /// </summary>
    private void OnClick_CompanyName(object sender, EventArgs e)
    {
        m_pccCompany.OwnerEdit.ClosePopup();
    }

    /// <summary>
    /// OK button of the post-address popup (m_btnAddressOK); accepting it raises
    /// OnQueryResultValue_PostAddress.
    /// </summary>
    private void OnClick_CheckAttendees(object sender, EventArgs e)
    {
        m_pccPostAddress.OwnerEdit.ClosePopup();
    }

    /// <summary>
    /// Fires before a cell's new value is committed. Any cell edit, such as the Show Company
    /// checkbox, the RSVP status or the company name, records the member in the update set. The
    /// indexer keeps one entry per member however often it is edited.
    /// </summary>
    private void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetRow(e.RowHandle) as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        _actionRosterMembers[rosterMember.Id] = rosterMember;
        // Must put OnPropertyChanged() after changes above to allow 'Save' to work properly.
        OnPropertyChanged("Roster");
    }

	/// <summary>
	/// The base class handles its part first. This control then reloads popup labels, toolbar
	/// captions and column captions from the language resources. The Title, First Name and Last
	/// Name columns are hidden by default but still get translated captions.
	/// </summary>
	protected override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        m_lblCompanyFirstName.Text = LanguageService.GetString("RosterMemberFirstName");
        m_lblCompanyLastName.Text = LanguageService.GetString("RosterMemberLastName");
        m_lblCompanyMiddleName.Text = LanguageService.GetString("RosterMemberMiddleName");
        m_lblCompanyTitle.Text = LanguageService.GetString("RosterMemberTitle");

        m_lblAddressType.Text = LanguageService.GetString("RosterMemberAddress");
        m_lblAddressStreet.Text = LanguageService.GetString("RosterMemberStreet1");
        m_lblAddressStreet2.Text = LanguageService.GetString("RosterMemberStreet2");
        m_lblAddressStreet3.Text = LanguageService.GetString("RosterMemberStreet3");
        m_lblAddressStreet4.Text = LanguageService.GetString("RosterMemberStreet4");
        m_lblAddressCity.Text = LanguageService.GetString("RosterMemberCity");
        m_lblAddressZip.Text = LanguageService.GetString("RosterMemberZipCode");
        m_lblAddressRegion.Text = LanguageService.GetString("RosterMemberRegion");
        m_lblAddressCountry.Text = LanguageService.GetString("RosterMemberCountry");

        m_tiDelete.Caption = LanguageService.GetString("RosterMemberDeleteBarTtile");
        m_tiRosterToGathering.Caption = LanguageService.GetString("RosterMemberAddToGatheringBarTtile");

        m_tiExport.Caption = LanguageService.GetString("RosterMemberOutputToExcelBarTtile");
        m_tiFindInContact.Caption = LanguageService.GetString("RosterMemberFindInContactBarTtile");
        m_tiLabelPrint.Caption = LanguageService.GetString("RosterMemberLabelPrintBarTitle");

        m_tiUnderlyingExport.Caption = LanguageService.GetString("RosterMemberUnderlyingExtractBarTitle");
        m_tiDataExtract.Caption = LanguageService.GetString("RosterMemberDataExtractBarTitle");
        m_tiDiscountExport.Caption = LanguageService.GetString("RosterMemberDiscountExtractBarTitle");

        m_btnCompanyOK.Text = LanguageService.GetString("RosterMemberButtonOK");
        m_btnAddressOK.Text = LanguageService.GetString("RosterMemberButtonOK");

        colFirstName.Caption = LanguageService.GetString("RosterMemberFirstName");
        colLastName.Caption = LanguageService.GetString("RosterMemberLastName");
        colNames.Caption = LanguageService.GetString("RosterMemberName");
        colShowCompany.Caption = LanguageService.GetString("RosterMemberShowCompanyInPrintLabel");
        colCompany.Caption = LanguageService.GetString("RosterMemberCompanyName");
        colPostAddress.Caption = LanguageService.GetString("RosterMemberAddress");
        colRsvpStatus.Caption = LanguageService.GetString("RosterMemberStatus");
    }

    /// <summary>
    /// Refreshes the Delete and Find button state whenever the focused row changes.
    /// </summary>
    private void OnFocusRowChanged_Grid(object sender, FocusedRowChangedEventArgs e)
    {
        UpdateBarStatus();
    }

    /// <summary>
    /// The Delete key runs the same Delete as the toolbar, confirmation included.
    /// </summary>
    private void OnKeyDown_Grid(object sender, KeyEventArgs e)
    {
        if (!_enableEvents)
        {
            return;
        }

        if (e.KeyCode == Keys.Delete)
        {
            Delete();
        }
    }

    /// <summary>
    /// Picks the name column's editor per row. Contacts get the title/first/middle/last name popup
    /// and companies get the company display name popup. Any other entity type keeps the column's
    /// default editor.
    /// </summary>
    private void OnCustomRowCellEdit_Grid(object sender, CustomRowCellEditEventArgs e)
    {
        if (e.Column == colNames)
        {
            RosterMember rosterMember = m_gridView.GetRow(e.RowHandle) as RosterMember;
            if (rosterMember != null && rosterMember.EntityType == EntityType.Contact)
            {
                e.RepositoryItem = m_ticPopupContactControl;
            }
            else if (rosterMember != null && rosterMember.EntityType == EntityType.Company)
            {
                e.RepositoryItem = m_ticPopupCompanyControl;
            }
        }
    }

    /// <summary>
    /// Builds the address column text as "Label: address" entries joined by ", ". Example: two
    /// addresses labelled Home and Work give "Home: A, Work: B", because the trailing ", " (two
    /// characters) is cut off. An empty list gives empty text, and values that are not an address
    /// list keep their default text.
    /// </summary>
    private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (e.Column == colPostAddress)
        {
            IList<PostAddress> postAddresses = e.Value as IList<PostAddress>;
            if (postAddresses == null)
            {
                return;
            }

            StringBuilder sb = new();
            foreach (PostAddress postAddress in postAddresses)
            {
                sb.Append($"{postAddress.Label}: {postAddress}" + ", ");
            }

            e.DisplayText = sb.Length > 0 ? sb.ToString(0, sb.Length - 2) : sb.ToString();
        }
    }

    /// <summary>
    /// Runs when the checked-address popup is accepted. It collects the checked addresses in list
    /// order, and if they equal the member's current list (EquatableUtils.IsListEqual), nothing is
    /// changed or tracked. Otherwise it replaces the member's addresses, records the member as
    /// updated and raises the change.
    /// </summary>
    private void OnQueryResultValue_EventList(object sender, QueryResultValueEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        List<PostAddressCheckItem> list = m_chkEventList.DataSource as List<PostAddressCheckItem>;
        if (list == null)
        {
            return;
        }

        IList<PostAddress> newPostAddresses = list.Where(item => item.IsChecked)
            .Select(item => item.PostAddress).ToList();
        if (EquatableUtils.IsListEqual(rosterMember.PostAddresses, newPostAddresses))
        {
            return;
        }

        // The list is refilled in place rather than replaced, so every holder of this list
        // instance, such as the grid cell value, sees the new contents.
        rosterMember.PostAddresses.Clear();

        foreach (PostAddress newPostAddress in newPostAddresses)
        {
            rosterMember.PostAddresses.Add(newPostAddress);
        }

        _actionRosterMembers[rosterMember.Id] = rosterMember;
        // Must put OnPropertyChanged() after changes above to allow 'Save' to work properly.
        OnPropertyChanged("Roster");
    }

    /// <summary>
    /// Builds one checkbox row per candidate address. A candidate counts as current when a current
    /// address has equal values in all eight text fields (ordinal string equality), and that
    /// existing current instance is used, already checked. A current address that matches no
    /// candidate gets no row, so it is not in the list built on commit. Null candidates give an
    /// empty list.
    /// </summary>
    private void OnQueryPopUp_EventList(object sender, CancelEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        List<PostAddressCheckItem> postAddressCheckBoxList = new();

        if (rosterMember.CandidatePostAddresses != null)
        {
            foreach (PostAddress candidatePostAddress in rosterMember.CandidatePostAddresses)
            {
                PostAddress currentPostAddress = rosterMember.PostAddresses.FirstOrDefault(address =>
                    address.Street1 == candidatePostAddress.Street1 && address.Street2 == candidatePostAddress.Street2 &&
                    address.Street3 == candidatePostAddress.Street3 &&
                    address.Street4 == candidatePostAddress.Street4 && address.Zip == candidatePostAddress.Zip &&
                    address.City == candidatePostAddress.City && address.Region == candidatePostAddress.Region &&
                    address.Country == candidatePostAddress.Country);
                if (currentPostAddress != null)
                {
                    postAddressCheckBoxList.Add(new PostAddressCheckItem(currentPostAddress, true));
                }
                else
                {
                    // An unmatched candidate is changed in place: its Id, Version and Timestamp
                    // are reset to their defaults. If the user checks it, it is added carrying no
                    // identity of its own.
                    candidatePostAddress.Id = Guid.Empty;
                    candidatePostAddress.Version = 0;
                    candidatePostAddress.Timestamp = DateTime.MinValue;
                    postAddressCheckBoxList.Add(new PostAddressCheckItem(candidatePostAddress, false));
                }
            }
        }

        m_chkEventList.DataSource = postAddressCheckBoxList;
    }

    /// <summary>
    /// OK button of the checked-address popup; accepting it raises OnQueryResultValue_EventList.
    /// </summary>
    private void OnClick_CheckList(object sender, EventArgs e)
    {
        m_pccCheckList.OwnerEdit.ClosePopup();
    }

    /// <summary>
    /// QueryPopUp handler of the company name editor. It uses the same OwnerEdit guard as the other
    /// popups, then shows the focused member's CompanyDisplayName for editing.
    /// </summary>
    private void CompanyDisplayName(object sender, CancelEventArgs e)
    {
        if (m_pccCompany.OwnerEdit == null)
        {
            return;
        }

        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        m_txtCompanyDisplayName.Text = rosterMember.CompanyDisplayName;
    }

    /// <summary>
    /// Writes the edited company display name into the focused member in place. It returns FullName
    /// as the cell value, since the name column always displays FullName.
    /// </summary>
    private void PostCompanyDisplayName(object sender, QueryResultValueEventArgs e)
    {
        RosterMember rosterMember = m_gridView.GetFocusedRow() as RosterMember;
        if (rosterMember == null)
        {
            return;
        }

        rosterMember.CompanyDisplayName = m_txtCompanyDisplayName.Text;
        e.Value = rosterMember.FullName;
    }

    /// <summary>
    /// The mouse position is converted to grid client coordinates, because CalcHitInfo expects
    /// them.
    /// </summary>
    private void OnDoubleClick_GridView(object sender, EventArgs e)
    {
        GridView gridView = (GridView)sender;
        Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
        GridView_DoubleClick_Content(gridView, pt);
    }

    /// <summary>
    /// Reacts only to double-clicks on the type icon cell of a row. Contacts are looked up through
    /// ContactDB, and every other type through CompanyDB. If no entity is found, a warning naming
    /// the member is shown. Otherwise the shell is asked to open the entity's details form.
    /// </summary>
    private void GridView_DoubleClick_Content(GridView gridView, Point pt)
    {
        GridHitInfo gridHitInfo = gridView.CalcHitInfo(pt);
        if (gridHitInfo.InRow || gridHitInfo.InRowCell)
        {
            if (gridHitInfo.Column != colImage)
            {
                return;
            }

            RosterMember rosterMember = m_gridView.GetRow(gridHitInfo.RowHandle) as RosterMember;
            if (rosterMember == null)
            {
                return;
            }

            IEntityItem entityItem;
            if (rosterMember.EntityType == EntityType.Contact)
            {
                entityItem = ContactDB.ContactFromContactId(rosterMember.EntityId);
            }
            else
            {
                entityItem = CompanyDB.CompanyFromCompanyId(rosterMember.EntityId);
            }

            LoadFormArgs args;
            if (entityItem == null)
            {
                string message = LanguageService.GetString("EventListOutOfDateMsg");
                string caption = string.Format(LanguageService.GetString("EventListOutOfDateNameDescMsg"),
                    rosterMember.FullName);
                PELDEBEXMessageBox.Show(this, caption, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Entity entity = new((EntityType)Enum.Parse(typeof(EntityType), rosterMember.EntityType.ToString()),
                    rosterMember.EntityId);
                args = new LoadFormArgs(entity);
                Actions.PerformAction("LoadEntityDetailsForm", this, args);
            }
        }
    }

    /// <summary>
    /// Single clicks are handled like double clicks, with the point in grid client coordinates.
    /// </summary>
    private void OnClick_Gridview(object sender, EventArgs e)
    {
        GridView gridView = (GridView)sender;
        Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
        GridView_Click_Content(gridView, pt);
    }

    /// <summary>
    /// Reacts only to clicks on the preview icon cell. It builds the member's address block text
    /// and, if the text is not blank, shows the preview panel near the click point. The label
    /// renders HTML, so line breaks become &lt;br&gt;. Focusing the panel lets OnLeave_PnlPreview
    /// hide it once focus moves elsewhere.
    /// </summary>
    private void GridView_Click_Content(GridView gridView, Point pt)
    {
        GridHitInfo gridHitInfo = gridView.CalcHitInfo(pt);
        if (gridHitInfo.InRow || gridHitInfo.InRowCell)
        {
            if (gridHitInfo.Column != colViewEditPreview)
            {
                return;
            }

            RosterMember rosterMember = m_gridView.GetRow(gridHitInfo.RowHandle) as RosterMember;
            if (rosterMember == null)
            {
                return;
            }

            string previewText = GetPreviewText(rosterMember);
            if (string.IsNullOrWhiteSpace(previewText))
            {
                return;
            }

            // Update size for this particular message, to preview it entirely
            pt.X += 10;
            pt.Y += 30;
            m_pnlPreview.Location = pt;
            m_pnlPreview.Show();
            m_pnlPreview.Focus();
            lblPreview.AllowHtmlString = true;
            lblPreview.Text = previewText.Replace("\r\n", "<br>");
        }
    }

    /// <summary>
    /// Hides the preview as soon as it loses focus, so at most one preview is open at a time.
    /// </summary>
    private void OnLeave_PnlPreview(object sender, EventArgs e)
    {
        m_pnlPreview.Visible = false;
    }

    /// <summary>
    /// Returns null for a member with no addresses, which makes the click handler show nothing.
    /// Each address adds a block: the full name, then the company for contacts flagged
    /// ShowCompanyInPrintLabel, then each non-empty street on its own line. City, region and zip
    /// follow on one line, separated by spaces.
    /// </summary>
    private string GetPreviewText(RosterMember rosterMember)
    {
        if (rosterMember.PostAddresses.Count == 0)
        {
            return null;
        }

        StringBuilder sb = new();
        foreach (PostAddress item in rosterMember.PostAddresses)
        {
            sb.AppendLine(rosterMember.FullName);
            if (rosterMember.EntityType == EntityType.Contact && rosterMember.ShowCompanyInPrintLabel &&
                !string.IsNullOrEmpty(rosterMember.CompanyName))
            {
                sb.AppendLine(rosterMember.CompanyName);
            }

            if (!string.IsNullOrEmpty(item.Street1))
            {
                sb.AppendLine($"{item.Street1}");
            }

            if (!string.IsNullOrEmpty(item.Street2))
            {
                sb.AppendLine(item.Street2);
            }

            if (!string.IsNullOrEmpty(item.Street3))
            {
                sb.AppendLine(item.Street3);
            }

            if (!string.IsNullOrEmpty(item.Street4))
            {
                sb.AppendLine(item.Street4);
            }

            if (!string.IsNullOrEmpty(item.City))
            {
                sb.Append(item.City + " ");
            }

            if (!string.IsNullOrEmpty(item.Region))
            {
                sb.Append(item.Region + " ");
            }

            if (!string.IsNullOrEmpty(item.Zip))
            {
                sb.Append($"{item.Zip}");
            }

            // The country is printed on its own line only when it is not in the HomeCountry list,
            // compared case-insensitively. Example: a contact with Street1 "1 Main St", City
            // "Springfield", Zip "12345" and a home country yields name, "1 Main St", "Springfield
            // 12345" on three lines.
            if (!string.IsNullOrEmpty(item.Country) && !Constants.CountryDictionary["HomeCountry"]
                    .Contains(item.Country, StringComparer.OrdinalIgnoreCase))
            {
                sb.AppendLine();
                sb.Append($"{item.Country}");
            }

            sb.AppendLine();
        }

        // Cuts off the last two characters, which are the final line break added by AppendLine, so
        // the text does not end with an empty line.
        if (sb.Length > 0)
        {
            sb.Remove(sb.Length - 2, 2);
        }

        return sb.ToString();
    }

    #endregion

    #region Designer

    /// <summary>
    /// Disposes the designer container, which owns the bar manager and the grid popup menu, before
    /// the base class cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated setup. Bound columns read member properties through FieldName. The
    /// unbound colImage, colViewEditPreview and colNames columns get their values from
    /// OnCustomUnboundColumnData. The popup container controls are added to this control and are
    /// shown only through their repository editors.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        m_grdData = new GridControl();
        m_gridView = new GridView();
        colImage = new GridColumn();
        m_riitAddressType = new RepositoryItemImageComboBox();
        colViewEditPreview = new GridColumn();
        colShowCompany = new GridColumn();
        m_richkShowCompany = new RepositoryItemCheckEdit();
        colNames = new GridColumn();
        colCompany = new GridColumn();
        colPostAddress = new GridColumn();
        m_ripceCheckList = new RepositoryItemPopupContainerEdit();
        m_pccCheckList = new PopupContainerControl();
        m_btnCheckListOK = new SimpleButton();
        m_chkEventList = new CheckedListBoxControl();
        colRsvpStatus = new GridColumn();
        colTitle = new GridColumn();
        colFirstName = new GridColumn();
        colLastName = new GridColumn();
        m_tool = new BarManager(components);
        m_barTools = new Bar();
        m_tiRosterToGathering = new BarButtonItem();
        m_tiLabelPrint = new BarButtonItem();
        m_tiFindInContact = new BarButtonItem();
        m_tiExport = new BarButtonItem();
        m_tiDelete = new BarButtonItem();
        m_tiToolOperations = new BarSubItem();
        m_tiUnderlyingExport = new BarButtonItem();
        m_tiDataExtract = new BarButtonItem();
        m_tiDiscountExport = new BarButtonItem();
        m_beiSearch = new BarEditItem();
        m_risSearch = new RepositoryItemSearchControl();
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        m_ticPopupContactControl = new RepositoryItemPopupContainerEdit();
        m_pccLocation = new PopupContainerControl();
        m_lblCompanyMiddleName = new LabelControl();
        m_txtCompanyMiddleName = new TextEdit();
        m_btnCompanyOK = new SimpleButton();
        m_lblCompanyLastName = new LabelControl();
        m_txtCompanyLastName = new TextEdit();
        m_lblCompanyTitle = new LabelControl();
        m_lblCompanyFirstName = new LabelControl();
        m_txtCompanyTitle = new TextEdit();
        m_txtCompanyFirstName = new TextEdit();
        m_ripcePostAddress = new RepositoryItemPopupContainerEdit();
        m_pccPostAddress = new PopupContainerControl();
        m_txtAddressRegion = new TextEdit();
        m_txtAddressCountry = new TextEdit();
        m_btnAddressOK = new SimpleButton();
        m_lblAddressCountry = new LabelControl();
        m_txtAddressCity = new TextEdit();
        m_lblAddressCity = new LabelControl();
        m_txtAddressZip = new TextEdit();
        m_lblAddressZip = new LabelControl();
        m_txtAddressStreet2 = new TextEdit();
        m_lblAddressStreet2 = new LabelControl();
        m_lblAddressRegion = new LabelControl();
        m_txtAddressStreet1 = new TextEdit();
        m_lblAddressStreet = new LabelControl();
        m_cboAddressType = new ComboBoxEdit();
        m_lblAddressType = new LabelControl();
        m_riicbEntityType = new RepositoryItemImageComboBox();
        m_ricbAddressType = new RepositoryItemComboBox();
        m_ticPopupCompanyControl = new RepositoryItemPopupContainerEdit();
        m_pccCompany = new PopupContainerControl();
        m_btnCompanyDisplayNameOK = new SimpleButton();
        m_lblCompanyDisplayName = new LabelControl();
        m_txtCompanyDisplayName = new TextEdit();
        m_pmGridMenu = new PopupMenu(components);
        m_sfdExportXls = new SaveFileDialog();
        m_pnlPreview = new PanelControl();
        m_flpPreview = new FlowLayoutPanel();
        lblPreview = new LabelControl();
        m_txtAddressStreet3 = new TextEdit();
        m_lblAddressStreet3 = new LabelControl();
        m_txtAddressStreet4 = new TextEdit();
        m_lblAddressStreet4 = new LabelControl();
        ((ISupportInitialize)m_bdsViewModel).BeginInit();
        ((ISupportInitialize)m_bdsEntity).BeginInit();
        ((ISupportInitialize)m_grdData).BeginInit();
        ((ISupportInitialize)m_gridView).BeginInit();
        ((ISupportInitialize)m_riitAddressType).BeginInit();
        ((ISupportInitialize)m_richkShowCompany).BeginInit();
        ((ISupportInitialize)m_ripceCheckList).BeginInit();
        ((ISupportInitialize)m_pccCheckList).BeginInit();
        m_pccCheckList.SuspendLayout();
        ((ISupportInitialize)m_chkEventList).BeginInit();
        ((ISupportInitialize)m_tool).BeginInit();
        ((ISupportInitialize)m_risSearch).BeginInit();
        ((ISupportInitialize)m_ticPopupContactControl).BeginInit();
        ((ISupportInitialize)m_pccLocation).BeginInit();
        m_pccLocation.SuspendLayout();
        ((ISupportInitialize)m_txtCompanyMiddleName.Properties).BeginInit();
        ((ISupportInitialize)m_txtCompanyLastName.Properties).BeginInit();
        ((ISupportInitialize)m_txtCompanyTitle.Properties).BeginInit();
        ((ISupportInitialize)m_txtCompanyFirstName.Properties).BeginInit();
        ((ISupportInitialize)m_ripcePostAddress).BeginInit();
        ((ISupportInitialize)m_pccPostAddress).BeginInit();
        m_pccPostAddress.SuspendLayout();
        ((ISupportInitialize)m_txtAddressRegion.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressCountry.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressCity.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressZip.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressStreet2.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressStreet1.Properties).BeginInit();
        ((ISupportInitialize)m_cboAddressType.Properties).BeginInit();
        ((ISupportInitialize)m_riicbEntityType).BeginInit();
        ((ISupportInitialize)m_ricbAddressType).BeginInit();
        ((ISupportInitialize)m_ticPopupCompanyControl).BeginInit();
        ((ISupportInitialize)m_pccCompany).BeginInit();
        m_pccCompany.SuspendLayout();
        ((ISupportInitialize)m_txtCompanyDisplayName.Properties).BeginInit();
        ((ISupportInitialize)m_pmGridMenu).BeginInit();
        ((ISupportInitialize)m_pnlPreview).BeginInit();
        m_pnlPreview.SuspendLayout();
        m_flpPreview.SuspendLayout();
        ((ISupportInitialize)m_txtAddressStreet3.Properties).BeginInit();
        ((ISupportInitialize)m_txtAddressStreet4.Properties).BeginInit();
        SuspendLayout();
        //
        // m_grdData
        //
        m_grdData.Dock = DockStyle.Fill;
        m_grdData.Location = new Point(0, 20);
        m_grdData.MainView = m_gridView;
        m_grdData.MenuManager = m_tool;
        m_grdData.Name = "m_grdData";
        m_grdData.RepositoryItems.AddRange(new RepositoryItem[]
        {
            m_ticPopupContactControl, m_ripcePostAddress, m_riicbEntityType, m_ricbAddressType, m_riitAddressType,
            m_ripceCheckList, m_richkShowCompany, m_ticPopupCompanyControl
        });
        m_grdData.Size = new Size(852, 713);
        m_grdData.TabIndex = 1;
        m_grdData.ViewCollection.AddRange(new BaseView[] { m_gridView });
        //
        // m_gridView
        //
        m_gridView.BorderStyle = BorderStyles.NoBorder;
        m_gridView.Columns.AddRange(new[]
        {
            colImage, colViewEditPreview, colShowCompany, colNames, colCompany, colPostAddress, colRsvpStatus,
            colTitle, colFirstName, colLastName
        });
        m_gridView.GridControl = m_grdData;
        m_gridView.Name = "m_gridView";
        m_gridView.OptionsCustomization.AllowFilter = false;
        m_gridView.OptionsView.ShowFooter = true;
        m_gridView.OptionsView.ShowGroupPanel = false;
        m_gridView.OptionsView.ShowIndicator = false;
        //
        // colImage
        //
        colImage.Caption = "Image";
        colImage.ColumnEdit = m_riitAddressType;
        colImage.FieldName = "colImage";
        colImage.Name = "colImage";
        colImage.OptionsColumn.AllowEdit = false;
        colImage.OptionsColumn.AllowFocus = false;
        colImage.OptionsColumn.AllowGroup = DefaultBoolean.False;
        colImage.OptionsColumn.AllowIncrementalSearch = false;
        colImage.OptionsColumn.AllowMove = false;
        colImage.OptionsColumn.AllowShowHide = false;
        colImage.OptionsColumn.AllowSize = false;
        colImage.OptionsColumn.AllowSort = DefaultBoolean.True;
        colImage.OptionsColumn.FixedWidth = true;
        colImage.OptionsColumn.Printable = DefaultBoolean.False;
        colImage.OptionsColumn.ShowCaption = false;
        colImage.OptionsFilter.AllowFilter = false;
        colImage.SortMode = ColumnSortMode.Value;
        colImage.UnboundType = UnboundColumnType.Integer;
        colImage.Visible = true;
        colImage.VisibleIndex = 0;
        colImage.Width = 25;
        //
        // m_riitAddressType
        //
        m_riitAddressType.AutoHeight = false;
        m_riitAddressType.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_riitAddressType.Name = "m_riitAddressType";
        //
        // colViewEditPreview
        //
        colViewEditPreview.Caption = "Preview";
        colViewEditPreview.ColumnEdit = m_riitAddressType;
        colViewEditPreview.FieldName = "colViewEditPreview";
        colViewEditPreview.Name = "colViewEditPreview";
        colViewEditPreview.OptionsColumn.AllowFocus = false;
        colViewEditPreview.OptionsColumn.AllowGroup = DefaultBoolean.False;
        colViewEditPreview.OptionsColumn.AllowIncrementalSearch = false;
        colViewEditPreview.OptionsColumn.AllowMove = false;
        colViewEditPreview.OptionsColumn.AllowShowHide = false;
        colViewEditPreview.OptionsColumn.AllowSize = false;
        colViewEditPreview.OptionsColumn.AllowSort = DefaultBoolean.False;
        colViewEditPreview.OptionsColumn.FixedWidth = true;
        colViewEditPreview.OptionsColumn.Printable = DefaultBoolean.False;
        colViewEditPreview.OptionsColumn.ShowCaption = false;
        colViewEditPreview.UnboundType = UnboundColumnType.Integer;
        colViewEditPreview.Visible = true;
        colViewEditPreview.VisibleIndex = 1;
        colViewEditPreview.Width = 22;
        //
        // colShowCompany
        //
        colShowCompany.Caption = "Show Company";
        colShowCompany.ColumnEdit = m_richkShowCompany;
        colShowCompany.FieldName = "ShowCompanyInPrintLabel";
        colShowCompany.Name = "colShowCompany";
        colShowCompany.OptionsColumn.AllowGroup = DefaultBoolean.False;
        colShowCompany.OptionsColumn.AllowIncrementalSearch = false;
        colShowCompany.OptionsColumn.AllowMove = false;
        colShowCompany.OptionsColumn.AllowShowHide = false;
        colShowCompany.OptionsColumn.AllowSize = false;
        colShowCompany.OptionsColumn.AllowSort = DefaultBoolean.False;
        colShowCompany.OptionsColumn.FixedWidth = true;
        colShowCompany.OptionsColumn.Printable = DefaultBoolean.False;
        colShowCompany.Visible = true;
        colShowCompany.VisibleIndex = 2;
        colShowCompany.Width = 22;
        //
        // m_richkShowCompany
        //
        m_richkShowCompany.AutoHeight = false;
        m_richkShowCompany.Name = "m_richkShowCompany";
        //
        // colNames
        //
        colNames.Caption = "Name";
        colNames.FieldName = "colNames";
        colNames.FilterMode = ColumnFilterMode.DisplayText;
        colNames.Name = "colNames";
        colNames.Summary.AddRange(new GridSummaryItem[]
        {
            new GridColumnSummaryItem(SummaryItemType.Count, "colNames", "{0}")
        });
        colNames.UnboundType = UnboundColumnType.String;
        colNames.Visible = true;
        colNames.VisibleIndex = 3;
        colNames.Width = 165;
        //
        // colCompany
        //
        colCompany.Caption = "Company";
        colCompany.FieldName = "CompanyName";
        colCompany.Name = "colCompany";
        colCompany.Visible = true;
        colCompany.VisibleIndex = 4;
        colCompany.Width = 115;
        //
        // colPostAddress
        //
        colPostAddress.Caption = "Address";
        colPostAddress.ColumnEdit = m_ripceCheckList;
        colPostAddress.FieldName = "PostAddresses";
        colPostAddress.Name = "colPostAddress";
        colPostAddress.Visible = true;
        colPostAddress.VisibleIndex = 5;
        colPostAddress.Width = 319;
        //
        // m_ripceCheckList
        //
        m_ripceCheckList.AutoHeight = false;
        m_ripceCheckList.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_ripceCheckList.Name = "m_ripceCheckList";
        m_ripceCheckList.PopupControl = m_pccCheckList;
        m_ripceCheckList.QueryResultValue += OnQueryResultValue_EventList;
        m_ripceCheckList.QueryPopUp += OnQueryPopUp_EventList;
        //
        // m_pccCheckList
        //
        m_pccCheckList.Controls.Add(m_btnCheckListOK);
        m_pccCheckList.Controls.Add(m_chkEventList);
        m_pccCheckList.Location = new Point(282, 107);
        m_pccCheckList.Name = "m_pccCheckList";
        m_pccCheckList.Size = new Size(402, 146);
        m_pccCheckList.TabIndex = 18;
        //
        // m_btnCheckListOK
        //
        m_btnCheckListOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        m_btnCheckListOK.Location = new Point(324, 118);
        m_btnCheckListOK.Name = "m_btnCheckListOK";
        m_btnCheckListOK.Size = new Size(75, 23);
        m_btnCheckListOK.TabIndex = 20;
        m_btnCheckListOK.Text = "OK";
        m_btnCheckListOK.Click += OnClick_CheckList;
        //
        // m_chkEventList
        //
        m_chkEventList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        m_chkEventList.Location = new Point(3, 3);
        m_chkEventList.Name = "m_chkEventList";
        m_chkEventList.Size = new Size(396, 111);
        m_chkEventList.TabIndex = 19;
        //
        // colRsvpStatus
        //
        colRsvpStatus.Caption = "RsvpStatus";
        colRsvpStatus.FieldName = "RsvpStatus";
        colRsvpStatus.Name = "colRsvpStatus";
        colRsvpStatus.Visible = true;
        colRsvpStatus.VisibleIndex = 6;
        colRsvpStatus.Width = 184;
        //
        // colTitle
        //
        colTitle.Caption = "Title";
        colTitle.FieldName = "Title";
        colTitle.Name = "colTitle";
        colTitle.OptionsColumn.AllowEdit = false;
        colTitle.OptionsColumn.FixedWidth = true;
        colTitle.OptionsColumn.ReadOnly = true;
        colTitle.OptionsFilter.AllowFilter = false;
        colTitle.Width = 119;
        //
        // colFirstName
        //
        colFirstName.Caption = "FirstName";
        colFirstName.FieldName = "FirstName";
        colFirstName.Name = "colFirstName";
        colFirstName.OptionsColumn.AllowEdit = false;
        colFirstName.OptionsColumn.FixedWidth = true;
        colFirstName.OptionsColumn.ReadOnly = true;
        colFirstName.OptionsFilter.AllowFilter = false;
        colFirstName.Width = 119;
        //
        // colLastName
        //
        colLastName.Caption = "LastName";
        colLastName.FieldName = "LastName";
        colLastName.Name = "colLastName";
        colLastName.OptionsColumn.AllowEdit = false;
        colLastName.OptionsColumn.FixedWidth = true;
        colLastName.OptionsColumn.ReadOnly = true;
        colLastName.OptionsFilter.AllowFilter = false;
        colLastName.Width = 119;
        //
        // m_tool
        //
        m_tool.Bars.AddRange(new[] { m_barTools });
        m_tool.DockControls.Add(barDockControlTop);
        m_tool.DockControls.Add(barDockControlBottom);
        m_tool.DockControls.Add(barDockControlLeft);
        m_tool.DockControls.Add(barDockControlRight);
        m_tool.Form = this;
        m_tool.Items.AddRange(new BarItem[]
        {
            m_tiDelete, m_tiExport, m_tiRosterToGathering, m_tiFindInContact, m_beiSearch, m_tiLabelPrint,
            m_tiUnderlyingExport, m_tiDiscountExport, m_tiToolOperations, m_tiDataExtract
        });
        m_tool.MaxItemId = 15;
        m_tool.RepositoryItems.AddRange(new RepositoryItem[] { m_risSearch });
        //
        // m_barTools
        //
        m_barTools.BarName = "Tools";
        m_barTools.CanDockStyle = BarCanDockStyle.Top;
        m_barTools.DockCol = 0;
        m_barTools.DockRow = 0;
        m_barTools.DockStyle = BarDockStyle.Top;
        m_barTools.FloatLocation = new Point(582, 157);
        m_barTools.LinksPersistInfo.AddRange(new[]
        {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_tiRosterToGathering, "", true, true, true, 0, null,
                BarItemPaintStyle.Standard),
            new LinkPersistInfo(m_tiLabelPrint, true),
            new LinkPersistInfo(m_tiFindInContact, true),
            new LinkPersistInfo(m_tiExport, true),
            new LinkPersistInfo(m_tiDelete, true),
            new LinkPersistInfo(m_tiToolOperations, true),
            new LinkPersistInfo(m_beiSearch, true)
        });
        m_barTools.OptionsBar.AllowQuickCustomization = false;
        m_barTools.OptionsBar.DisableClose = true;
        m_barTools.OptionsBar.DisableCustomization = true;
        m_barTools.OptionsBar.RotateWhenVertical = false;
        m_barTools.OptionsBar.UseWholeRow = true;
        m_barTools.Text = "Tools";
        //
        // m_tiRosterToGathering
        //
        m_tiRosterToGathering.Caption = "Gathering";
        m_tiRosterToGathering.Id = 2;
        m_tiRosterToGathering.Name = "m_tiRosterToGathering";
        //
        // m_tiLabelPrint
        //
        m_tiLabelPrint.Caption = "Print Label";
        m_tiLabelPrint.Id = 5;
        m_tiLabelPrint.Name = "m_tiLabelPrint";
        //
        // m_tiFindInContact
        //
        m_tiFindInContact.Caption = "Find";
        m_tiFindInContact.Id = 4;
        m_tiFindInContact.Name = "m_tiFindInContact";
        //
        // m_tiExport
        //
        m_tiExport.Caption = "Export to Excel";
        m_tiExport.Id = 1;
        m_tiExport.Name = "m_tiExport";
        //
        // m_tiDelete
        //
        m_tiDelete.Caption = "Delete";
        m_tiDelete.Id = 0;
        m_tiDelete.Name = "m_tiDelete";
        //
        // m_tiToolOperations
        //
        m_tiToolOperations.Caption = "Reports";
        m_tiToolOperations.Id = 8;
        m_tiToolOperations.LinksPersistInfo.AddRange(new[]
        {
            new LinkPersistInfo(m_tiUnderlyingExport),
            new LinkPersistInfo(m_tiDataExtract),
            new LinkPersistInfo(m_tiDiscountExport)
        });
        m_tiToolOperations.Name = "m_tiToolOperations";
        m_tiToolOperations.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        //
        // m_tiUnderlyingExport
        //
        m_tiUnderlyingExport.Caption = "Underlying Export";
        m_tiUnderlyingExport.Id = 6;
        m_tiUnderlyingExport.Name = "m_tiUnderlyingExport";
        //
        // m_tiDataExtract
        //
        m_tiDataExtract.Caption = "Data Extract";
        m_tiDataExtract.Id = 14;
        m_tiDataExtract.Name = "m_tiDataExtract";
        //
        // m_tiDiscountExport
        //
        m_tiDiscountExport.Caption = "Discount Export";
        m_tiDiscountExport.Id = 7;
        m_tiDiscountExport.Name = "m_tiDiscountExport";
        //
        // m_beiSearch
        //
        m_beiSearch.Alignment = BarItemLinkAlignment.Right;
        m_beiSearch.Caption = "Search";
        m_beiSearch.Edit = m_risSearch;
        m_beiSearch.EditWidth = 235;
        m_beiSearch.Id = 3;
        m_beiSearch.Name = "m_beiSearch";
        //
        // m_risSearch
        //
        m_risSearch.AutoHeight = false;
        m_risSearch.Buttons.AddRange(new EditorButton[] { new ClearButton(), new SearchButton() });
        m_risSearch.Client = m_grdData;
        m_risSearch.Name = "m_risSearch";
        //
        // barDockControlTop
        //
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = m_tool;
        barDockControlTop.Size = new Size(852, 20);
        //
        // barDockControlBottom
        //
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 733);
        barDockControlBottom.Manager = m_tool;
        barDockControlBottom.Size = new Size(852, 0);
        //
        // barDockControlLeft
        //
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 20);
        barDockControlLeft.Manager = m_tool;
        barDockControlLeft.Size = new Size(0, 713);
        //
        // barDockControlRight
        //
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(852, 20);
        barDockControlRight.Manager = m_tool;
        barDockControlRight.Size = new Size(0, 713);
        //
        // m_ticPopupContactControl
        //
        m_ticPopupContactControl.AutoHeight = false;
        m_ticPopupContactControl.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_ticPopupContactControl.Name = "m_ticPopupContactControl";
        m_ticPopupContactControl.PopupControl = m_pccLocation;
        m_ticPopupContactControl.QueryResultValue += OnQueryResultValue_Company;
        m_ticPopupContactControl.QueryPopUp += OnQueryPopUp_Company;
        //
        // m_pccLocation
        //
        m_pccLocation.AutoSize = true;
        m_pccLocation.Controls.Add(m_lblCompanyMiddleName);
        m_pccLocation.Controls.Add(m_txtCompanyMiddleName);
        m_pccLocation.Controls.Add(m_btnCompanyOK);
        m_pccLocation.Controls.Add(m_lblCompanyLastName);
        m_pccLocation.Controls.Add(m_txtCompanyLastName);
        m_pccLocation.Controls.Add(m_lblCompanyTitle);
        m_pccLocation.Controls.Add(m_lblCompanyFirstName);
        m_pccLocation.Controls.Add(m_txtCompanyTitle);
        m_pccLocation.Controls.Add(m_txtCompanyFirstName);
        m_pccLocation.Location = new Point(13, 107);
        m_pccLocation.Name = "m_pccLocation";
        m_pccLocation.Size = new Size(260, 146);
        m_pccLocation.TabIndex = 11;
        //
        // m_lblCompanyMiddleName
        //
        m_lblCompanyMiddleName.Location = new Point(10, 64);
        m_lblCompanyMiddleName.Name = "m_lblCompanyMiddleName";
        m_lblCompanyMiddleName.Size = new Size(60, 13);
        m_lblCompanyMiddleName.TabIndex = 6;
        m_lblCompanyMiddleName.Text = "Middle Name";
        //
        // m_txtCompanyMiddleName
        //
        m_txtCompanyMiddleName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_txtCompanyMiddleName.Location = new Point(81, 61);
        m_txtCompanyMiddleName.Name = "m_txtCompanyMiddleName";
        m_txtCompanyMiddleName.Size = new Size(170, 20);
        m_txtCompanyMiddleName.TabIndex = 5;
        //
        // m_btnCompanyOK
        //
        m_btnCompanyOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        m_btnCompanyOK.Location = new Point(176, 113);
        m_btnCompanyOK.Name = "m_btnCompanyOK";
        m_btnCompanyOK.Size = new Size(75, 23);
        m_btnCompanyOK.TabIndex = 4;
        m_btnCompanyOK.Text = "OK";
        m_btnCompanyOK.Click += OnClick_PostAddress;
        //
        // m_lblCompanyLastName
        //
        m_lblCompanyLastName.Location = new Point(10, 90);
        m_lblCompanyLastName.Name = "m_lblCompanyLastName";
        m_lblCompanyLastName.Size = new Size(50, 13);
        m_lblCompanyLastName.TabIndex = 3;
        m_lblCompanyLastName.Text = "Last Name";
        //
        // m_txtCompanyLastName
        //
        m_txtCompanyLastName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_txtCompanyLastName.Location = new Point(81, 87);
        m_txtCompanyLastName.Name = "m_txtCompanyLastName";
        m_txtCompanyLastName.Size = new Size(170, 20);
        m_txtCompanyLastName.TabIndex = 2;
        //
        // m_lblCompanyTitle
        //
        m_lblCompanyTitle.Location = new Point(10, 12);
        m_lblCompanyTitle.Name = "m_lblCompanyTitle";
        m_lblCompanyTitle.Size = new Size(20, 13);
        m_lblCompanyTitle.TabIndex = 1;
        m_lblCompanyTitle.Text = "Title";
        //
        // m_lblCompanyFirstName
        //
        m_lblCompanyFirstName.Location = new Point(10, 38);
        m_lblCompanyFirstName.Name = "m_lblCompanyFirstName";
        m_lblCompanyFirstName.Size = new Size(51, 13);
        m_lblCompanyFirstName.TabIndex = 1;
        m_lblCompanyFirstName.Text = "First Name";
        //
        // m_txtCompanyTitle
        //
        m_txtCompanyTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_txtCompanyTitle.Location = new Point(81, 9);
        m_txtCompanyTitle.Name = "m_txtCompanyTitle";
        m_txtCompanyTitle.Size = new Size(170, 20);
        m_txtCompanyTitle.TabIndex = 0;
        //
        // m_txtCompanyFirstName
        //
        m_txtCompanyFirstName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_txtCompanyFirstName.Location = new Point(81, 35);
        m_txtCompanyFirstName.Name = "m_txtCompanyFirstName";
        m_txtCompanyFirstName.Size = new Size(170, 20);
        m_txtCompanyFirstName.TabIndex = 0;
        //
        // m_ripcePostAddress
        //
        m_ripcePostAddress.AutoHeight = false;
        m_ripcePostAddress.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_ripcePostAddress.Name = "m_ripcePostAddress";
        m_ripcePostAddress.PopupControl = m_pccPostAddress;
        m_ripcePostAddress.QueryResultValue += OnQueryResultValue_PostAddress;
        m_ripcePostAddress.QueryPopUp += OnQueryPopUp_PostAddress;
        //
        // m_pccPostAddress
        //
        m_pccPostAddress.Controls.Add(m_txtAddressStreet4);
        m_pccPostAddress.Controls.Add(m_lblAddressStreet4);
        m_pccPostAddress.Controls.Add(m_txtAddressStreet3);
        m_pccPostAddress.Controls.Add(m_lblAddressStreet3);
        m_pccPostAddress.Controls.Add(m_txtAddressRegion);
        m_pccPostAddress.Controls.Add(m_txtAddressCountry);
        m_pccPostAddress.Controls.Add(m_btnAddressOK);
        m_pccPostAddress.Controls.Add(m_lblAddressCountry);
        m_pccPostAddress.Controls.Add(m_txtAddressCity);
        m_pccPostAddress.Controls.Add(m_lblAddressCity);
        m_pccPostAddress.Controls.Add(m_txtAddressZip);
        m_pccPostAddress.Controls.Add(m_lblAddressZip);
        m_pccPostAddress.Controls.Add(m_txtAddressStreet2);
        m_pccPostAddress.Controls.Add(m_lblAddressStreet2);
        m_pccPostAddress.Controls.Add(m_lblAddressRegion);
        m_pccPostAddress.Controls.Add(m_txtAddressStreet1);
        m_pccPostAddress.Controls.Add(m_lblAddressStreet);
        m_pccPostAddress.Controls.Add(m_cboAddressType);
        m_pccPostAddress.Controls.Add(m_lblAddressType);
        m_pccPostAddress.Location = new Point(13, 259);
        m_pccPostAddress.Name = "m_pccPostAddress";
        m_pccPostAddress.Size = new Size(492, 252);
        m_pccPostAddress.TabIndex = 12;
        //
        // m_txtAddressRegion
        //
        m_txtAddressRegion.Location = new Point(323, 162);
        m_txtAddressRegion.Name = "m_txtAddressRegion";
        m_txtAddressRegion.Size = new Size(159, 20);
        m_txtAddressRegion.TabIndex = 14;
        //
        // m_txtAddressCountry
        //
        m_txtAddressCountry.Location = new Point(323, 188);
        m_txtAddressCountry.Name = "m_txtAddressCountry";
        m_txtAddressCountry.Size = new Size(159, 20);
        m_txtAddressCountry.TabIndex = 16;
        //
        // m_btnAddressOK
        //
        m_btnAddressOK.Location = new Point(407, 214);
        m_btnAddressOK.Name = "m_btnAddressOK";
        m_btnAddressOK.Size = new Size(75, 23);
        m_btnAddressOK.TabIndex = 17;
        m_btnAddressOK.Text = "OK";
        m_btnAddressOK.Click += OnClick_CheckAttendees;
        //
        // m_lblAddressCountry
        //
        m_lblAddressCountry.Location = new Point(242, 191);
        m_lblAddressCountry.Name = "m_lblAddressCountry";
        m_lblAddressCountry.Size = new Size(43, 13);
        m_lblAddressCountry.TabIndex = 12;
        m_lblAddressCountry.Text = "Country";
        //
        // m_txtAddressCity
        //
        m_txtAddressCity.Location = new Point(100, 162);
        m_txtAddressCity.Name = "m_txtAddressCity";
        m_txtAddressCity.Size = new Size(136, 20);
        m_txtAddressCity.TabIndex = 13;
        //
        // m_lblAddressCity
        //
        m_lblAddressCity.Location = new Point(13, 165);
        m_lblAddressCity.Name = "m_lblAddressCity";
        m_lblAddressCity.Size = new Size(23, 13);
        m_lblAddressCity.TabIndex = 10;
        m_lblAddressCity.Text = "City";
        //
        // m_txtAddressZip
        //
        m_txtAddressZip.Location = new Point(100, 188);
        m_txtAddressZip.Name = "m_txtAddressZip";
        m_txtAddressZip.Size = new Size(136, 20);
        m_txtAddressZip.TabIndex = 15;
        //
        // m_lblAddressZip
        //
        m_lblAddressZip.Location = new Point(13, 191);
        m_lblAddressZip.Name = "m_lblAddressZip";
        m_lblAddressZip.Size = new Size(81, 13);
        m_lblAddressZip.TabIndex = 8;
        m_lblAddressZip.Text = "Zip Code";
        //
        // m_txtAddressStreet2
        //
        m_txtAddressStreet2.Location = new Point(100, 84);
        m_txtAddressStreet2.Name = "m_txtAddressStreet2";
        m_txtAddressStreet2.Size = new Size(382, 20);
        m_txtAddressStreet2.TabIndex = 12;
        //
        // m_lblAddressStreet2
        //
        m_lblAddressStreet2.Location = new Point(13, 87);
        m_lblAddressStreet2.Name = "m_lblAddressStreet2";
        m_lblAddressStreet2.Size = new Size(52, 13);
        m_lblAddressStreet2.TabIndex = 6;
        m_lblAddressStreet2.Text = "Street 2";
        //
        // m_lblAddressRegion
        //
        m_lblAddressRegion.Location = new Point(242, 165);
        m_lblAddressRegion.Name = "m_lblAddressRegion";
        m_lblAddressRegion.Size = new Size(75, 13);
        m_lblAddressRegion.TabIndex = 4;
        m_lblAddressRegion.Text = "Region";
        //
        // m_txtAddressStreet1
        //
        m_txtAddressStreet1.Location = new Point(100, 58);
        m_txtAddressStreet1.Name = "m_txtAddressStreet1";
        m_txtAddressStreet1.Size = new Size(382, 20);
        m_txtAddressStreet1.TabIndex = 11;
        //
        // m_lblAddressStreet
        //
        m_lblAddressStreet.Location = new Point(13, 61);
        m_lblAddressStreet.Name = "m_lblAddressStreet";
        m_lblAddressStreet.Size = new Size(52, 13);
        m_lblAddressStreet.TabIndex = 2;
        m_lblAddressStreet.Text = "Street 1";
        //
        // m_cboAddressType
        //
        m_cboAddressType.Location = new Point(100, 8);
        m_cboAddressType.Name = "m_cboAddressType";
        m_cboAddressType.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_cboAddressType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        m_cboAddressType.Size = new Size(382, 20);
        m_cboAddressType.TabIndex = 10;
        m_cboAddressType.SelectedIndexChanged += OnSelectedIndexChanged_AddressType;
        //
        // m_lblAddressType
        //
        m_lblAddressType.Location = new Point(13, 11);
        m_lblAddressType.Name = "m_lblAddressType";
        m_lblAddressType.Size = new Size(63, 13);
        m_lblAddressType.TabIndex = 1;
        m_lblAddressType.Text = "Address";
        //
        // m_riicbEntityType
        //
        m_riicbEntityType.AutoHeight = false;
        m_riicbEntityType.GlyphAlignment = HorzAlignment.Center;
        m_riicbEntityType.Items.AddRange(new[]
        {
            new ImageComboBoxItem("Company", 0, 0),
            new ImageComboBoxItem("Contact", 1, 1)
        });
        m_riicbEntityType.Name = "m_riicbEntityType";
        //
        // m_ricbAddressType
        //
        m_ricbAddressType.AutoHeight = false;
        m_ricbAddressType.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_ricbAddressType.Name = "m_ricbAddressType";
        //
        // m_ticPopupCompanyControl
        //
        m_ticPopupCompanyControl.AutoHeight = false;
        m_ticPopupCompanyControl.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
        m_ticPopupCompanyControl.Name = "m_ticPopupCompanyControl";
        m_ticPopupCompanyControl.PopupControl = m_pccCompany;
        m_ticPopupCompanyControl.QueryResultValue += PostCompanyDisplayName;
        m_ticPopupCompanyControl.QueryPopUp += CompanyDisplayName;
        //
        // m_pccCompany
        //
        m_pccCompany.AutoSize = true;
        m_pccCompany.Controls.Add(m_btnCompanyDisplayNameOK);
        m_pccCompany.Controls.Add(m_lblCompanyDisplayName);
        m_pccCompany.Controls.Add(m_txtCompanyDisplayName);
        m_pccCompany.Location = new Point(511, 259);
        m_pccCompany.Name = "m_pccCompany";
        m_pccCompany.Size = new Size(260, 67);
        m_pccCompany.TabIndex = 38;
        //
        // m_btnCompanyDisplayNameOK
        //
        m_btnCompanyDisplayNameOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        m_btnCompanyDisplayNameOK.Location = new Point(176, 35);
        m_btnCompanyDisplayNameOK.Name = "m_btnCompanyDisplayNameOK";
        m_btnCompanyDisplayNameOK.Size = new Size(75, 23);
        m_btnCompanyDisplayNameOK.TabIndex = 4;
        m_btnCompanyDisplayNameOK.Text = "OK";
        m_btnCompanyDisplayNameOK.Click += OnClick_CompanyName;
        //
        // m_lblCompanyDisplayName
        //
        m_lblCompanyDisplayName.Location = new Point(10, 12);
        m_lblCompanyDisplayName.Name = "m_lblCompanyDisplayName";
        m_lblCompanyDisplayName.Size = new Size(45, 13);
        m_lblCompanyDisplayName.TabIndex = 1;
        m_lblCompanyDisplayName.Text = "Company";
        //
        // m_txtCompanyDisplayName
        //
        m_txtCompanyDisplayName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_txtCompanyDisplayName.Location = new Point(81, 9);
        m_txtCompanyDisplayName.Name = "m_txtCompanyDisplayName";
        m_txtCompanyDisplayName.Size = new Size(170, 20);
        m_txtCompanyDisplayName.TabIndex = 0;
        //
        // m_pmGridMenu
        //
        m_pmGridMenu.LinksPersistInfo.AddRange(new[]
        {
            new LinkPersistInfo(m_tiFindInContact),
            new LinkPersistInfo(m_tiDelete)
        });
        m_pmGridMenu.Manager = m_tool;
        m_pmGridMenu.Name = "m_pmGridMenu";
        //
        // m_sfdExportXls
        //
        m_sfdExportXls.DefaultExt = "xls";
        m_sfdExportXls.FileName = "Roster";
        m_sfdExportXls.Filter = "Excel files|*.xls";
        //
        // m_pnlPreview
        //
        m_pnlPreview.Appearance.BackColor = Color.White;
        m_pnlPreview.Appearance.Options.UseBackColor = true;
        m_pnlPreview.Controls.Add(m_flpPreview);
        m_pnlPreview.Location = new Point(13, 618);
        m_pnlPreview.Name = "m_pnlPreview";
        m_pnlPreview.Size = new Size(242, 84);
        m_pnlPreview.TabIndex = 33;
        m_pnlPreview.Leave += OnLeave_PnlPreview;
        //
        // m_flpPreview
        //
        m_flpPreview.AutoScroll = true;
        m_flpPreview.Controls.Add(lblPreview);
        m_flpPreview.Dock = DockStyle.Fill;
        m_flpPreview.Location = new Point(2, 2);
        m_flpPreview.Name = "m_flpPreview";
        m_flpPreview.Size = new Size(238, 80);
        m_flpPreview.TabIndex = 1;
        //
        // lblPreview
        //
        lblPreview.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblPreview.Appearance.Options.UseFont = true;
        lblPreview.AutoSizeMode = LabelAutoSizeMode.Vertical;
        lblPreview.Location = new Point(3, 3);
        lblPreview.Name = "lblPreview";
        lblPreview.Padding = new Padding(3);
        lblPreview.Size = new Size(214, 21);
        lblPreview.TabIndex = 9;
        lblPreview.Text = "Preview";
        //
        // m_txtAddressStreet3
        //
        m_txtAddressStreet3.Location = new Point(100, 110);
        m_txtAddressStreet3.Name = "m_txtAddressStreet3";
        m_txtAddressStreet3.Size = new Size(382, 20);
        m_txtAddressStreet3.TabIndex = 19;
        //
        // m_lblAddressStreet3
        //
        m_lblAddressStreet3.Location = new Point(13, 113);
        m_lblAddressStreet3.Name = "m_lblAddressStreet3";
        m_lblAddressStreet3.Size = new Size(52, 13);
        m_lblAddressStreet3.TabIndex = 18;
        m_lblAddressStreet3.Text = "Street 3";
        //
        // m_txtAddressStreet4
        //
        m_txtAddressStreet4.Location = new Point(100, 136);
        m_txtAddressStreet4.Name = "m_txtAddressStreet4";
        m_txtAddressStreet4.Size = new Size(382, 20);
        m_txtAddressStreet4.TabIndex = 21;
        //
        // m_lblAddressStreet4
        //
        m_lblAddressStreet4.Location = new Point(13, 139);
        m_lblAddressStreet4.Name = "m_lblAddressStreet4";
        m_lblAddressStreet4.Size = new Size(52, 13);
        m_lblAddressStreet4.TabIndex = 20;
        m_lblAddressStreet4.Text = "Street 4";
        //
        // CtrlRosterMember
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_pccCompany);
        Controls.Add(m_pnlPreview);
        Controls.Add(m_pccCheckList);
        Controls.Add(m_pccPostAddress);
        Controls.Add(m_pccLocation);
        Controls.Add(m_grdData);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "CtrlRosterMember";
        Size = new Size(852, 733);
        ((ISupportInitialize)m_bdsViewModel).EndInit();
        ((ISupportInitialize)m_bdsEntity).EndInit();
        ((ISupportInitialize)m_grdData).EndInit();
        ((ISupportInitialize)m_gridView).EndInit();
        ((ISupportInitialize)m_riitAddressType).EndInit();
        ((ISupportInitialize)m_richkShowCompany).EndInit();
        ((ISupportInitialize)m_ripceCheckList).EndInit();
        ((ISupportInitialize)m_pccCheckList).EndInit();
        m_pccCheckList.ResumeLayout(false);
        ((ISupportInitialize)m_chkEventList).EndInit();
        ((ISupportInitialize)m_tool).EndInit();
        ((ISupportInitialize)m_risSearch).EndInit();
        ((ISupportInitialize)m_ticPopupContactControl).EndInit();
        ((ISupportInitialize)m_pccLocation).EndInit();
        m_pccLocation.ResumeLayout(false);
        m_pccLocation.PerformLayout();
        ((ISupportInitialize)m_txtCompanyMiddleName.Properties).EndInit();
        ((ISupportInitialize)m_txtCompanyLastName.Properties).EndInit();
        ((ISupportInitialize)m_txtCompanyTitle.Properties).EndInit();
        ((ISupportInitialize)m_txtCompanyFirstName.Properties).EndInit();
        ((ISupportInitialize)m_ripcePostAddress).EndInit();
        ((ISupportInitialize)m_pccPostAddress).EndInit();
        m_pccPostAddress.ResumeLayout(false);
        m_pccPostAddress.PerformLayout();
        ((ISupportInitialize)m_txtAddressRegion.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressCountry.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressCity.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressZip.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressStreet2.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressStreet1.Properties).EndInit();
        ((ISupportInitialize)m_cboAddressType.Properties).EndInit();
        ((ISupportInitialize)m_riicbEntityType).EndInit();
        ((ISupportInitialize)m_ricbAddressType).EndInit();
        ((ISupportInitialize)m_ticPopupCompanyControl).EndInit();
        ((ISupportInitialize)m_pccCompany).EndInit();
        m_pccCompany.ResumeLayout(false);
        m_pccCompany.PerformLayout();
        ((ISupportInitialize)m_txtCompanyDisplayName.Properties).EndInit();
        ((ISupportInitialize)m_pmGridMenu).EndInit();
        ((ISupportInitialize)m_pnlPreview).EndInit();
        m_pnlPreview.ResumeLayout(false);
        m_flpPreview.ResumeLayout(false);
        ((ISupportInitialize)m_txtAddressStreet3.Properties).EndInit();
        ((ISupportInitialize)m_txtAddressStreet4.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    #region widget

    /// <summary>
    /// Row model of the checked-address popup. The checked list reads Description for text,
    /// PostAddress as value and IsChecked for the box, and writes IsChecked back when the user
    /// toggles it.
    /// </summary>
    private class PostAddressCheckItem
    {
        #region Class Members

        /// <summary>
        /// The address instance itself, not a copy, so checking a row adds exactly this object to
        /// the member's addresses.
        /// </summary>
        private readonly PostAddress _postAddress;
        private readonly string _textToDisplay;

        #endregion

        #region Class Constructors

        /// <summary>
        /// Builds the display text once, using the same "Label: address" form as the grid's address
        /// column. Later changes to the address do not update the text.
        /// </summary>
        public PostAddressCheckItem(PostAddress postAddress, bool isChecked)
        {
            _postAddress = postAddress;
            _textToDisplay = $"{postAddress.Label}: {postAddress}";
            IsChecked = isChecked;
        }

        #endregion

        #region Class Properties

        public PostAddress PostAddress => _postAddress;

        public string Description => _textToDisplay;

        /// <summary>
        /// The only mutable member; the checked list sets it, and OnQueryResultValue_EventList
        /// reads it to pick the addresses to keep.
        /// </summary>
        public bool IsChecked { get; set; }

        #endregion
    }

    #endregion
}
