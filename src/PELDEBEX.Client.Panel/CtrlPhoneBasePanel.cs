/*
 * Shows phone calls and voicemails in a DevExpress grid and builds the toolbar menus that act on
 * the focused call. Setup runs in a fixed order: the constructor gets the shared filter and the
 * command service, the designer code creates the controls, and then icons, field bindings and
 * event handlers are wired. Each menu click sets a display mode, which IsVisible then uses to
 * filter rows. The "New" items build notes, tasks, opportunities or appointments from the focused
 * call. They reuse a list of related entities that is cached in a field and cleared each time
 * SetButtons runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Extensions.DependencyInjection;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Config.DataObject;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Contact;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Message;
using PELDEBEX.Client.Framework.Phone;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Library.FormLibrary;

using PELDEBEX.Client.Access.Cache.Shared;

namespace PELDEBEX.Client.Panel;

public class CtrlPhoneBasePanel : CtrlPhoneBasePanelBase
{
    /// <summary>
    /// Holds the direction and known/unknown choices that the DirectionShowOptions and
    /// KnownUnknownShowOptions properties read and write, so those settings live in this object and
    /// not in the panel.
    /// </summary>
    private readonly PhoneFilter _phoneFilter;
    private readonly IPhonePanelCommandService _commandService;

    /// <summary>
    /// Related entities of the focused call, loaded on the first "New" action and reused by later
    /// ones. SetButtons clears it on every selection change so a cached list never belongs to
    /// another row.
    /// </summary>
    private IList<PELDEBEX.ServerCluster.Object.Entity> _allRelatedEntities;

    #region Constructor

    public CtrlPhoneBasePanel()
    {
        // Both fields are set before InitializeComponent and SetIconList, because SetIconList
        // reads DirectionShowOptions, which comes from _phoneFilter.
        _phoneFilter = PhoneFilter.InstanceOf();
        var contactEditService = ApplicationDependencyInjection.ServiceProvider
            .GetService<IContactEditService>();
        _commandService = new PhonePanelCommandService(contactEditService);
        InitializeComponent();
        SetIconList();
        // Must follow InitializeComponent, since it writes to the column objects created there.
        SetColumnFieldName();
        SetEventHandler();
    }

    #endregion // Constructor

    protected override void Dispose(bool p_blnDisposing)
    {
        if (p_blnDisposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(p_blnDisposing);
    }

    #region Private Method

    private void SetIconList()
    {
        SuspendLayout();

        m_mnuPhone.ImageIndex = ControlIconList.PhoneCall;
        m_mnuPhoneAll.ImageIndex = ControlIconList.PhoneCall;
        m_mnuCallRecord.ImageIndex = ControlIconList.PhoneCallList;
        m_mnuVoicemail.ImageIndex = ControlIconList.VoicemailList;

        m_mnuNewItem.ImageIndex = ControlIconList.NewItems;
        m_barNewNote.ImageIndex = ControlIconList.Note;
        m_barNewOpportunity.ImageIndex = ControlIconList.Opportunity;
        m_barNewTask.ImageIndex = ControlIconList.Task;
        m_barNewFollowUp.ImageIndex = ControlIconList.Task;
        m_barNewAppointment.ImageIndex = ControlIconList.Calendar;

        m_mnuCalendar.ImageIndex = ControlIconList.Calendar;

        // Besides icons, this syncs the menu check states and direction filter with the saved
        // settings and builds the "Other Calendar" submenu.
        m_mnuCreatedByMe.Checked = CreatedByMe;
        m_mnuSharedToMe.Checked = SharedWithMe;
        // Voicemail rows are not split by direction, so the direction menu is hidden in that mode.
        if (PhoneShowOptions == PhoneShowOptions.Voicemail)
        {
            m_mnuDirection.Visibility = BarItemVisibility.Never;
        }

        Direction = DirectionShowOptions;

        SetDirectionDataFilter();

        // Must run before the ItemLinks.Count check below, which relies on the submenu items added
        // here.
        LoadSharedCalendarsOfOtherUsers();

        if (Global.Global.IsEnabled(ClientFeatureType.SharedCalendar))
        {
            // The calendar submenu appears only if the shared-calendar feature is on, the login
            // user can write to their own calendar, and at least one other user's calendar was
            // added. Otherwise it is hidden.
            m_mnuCalendar.Visibility = PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar, Global.Global.LoginUserId), AccessRight.Write) ? BarItemVisibility.Always : BarItemVisibility.Never;
            if (m_mnuCalendar.ItemLinks.Count == 0)
            {
                m_mnuCalendar.Visibility = BarItemVisibility.Never;
            }
        }
        else
        {
            m_mnuCalendar.Visibility = BarItemVisibility.Never;
        }

        ResumeLayout();
        PerformLayout();
    }

    private void SetColumnFieldName()
    {
        // Binds each column to a row field by name. m_colDirection and m_colDirection2 both read
        // "Direction".
        m_colFrom.FieldName = "CallerName";
        m_colFrom2.FieldName = "CallerNumber";
        m_colTo.FieldName = "CalleeName";
        m_colToNumber.FieldName = "CalleeNumber";
        m_colStartTime.FieldName = "StartTime";
        m_colDuration.FieldName = "Duration";
        m_colStatus.FieldName = "Status";
        m_colDirection.FieldName = "Direction";
        m_colDirection2.FieldName = "Direction";
    }

    private void SetEventHandler()
    {
        m_grvMain.CustomColumnDisplayText += m_grvMain_CustomColumnDisplayText;

        m_mnuPhoneAll.ItemClick += MnuPhoneOptions_ItemClick;
        m_mnuCallRecord.ItemClick += MnuPhoneOptions_ItemClick;
        m_mnuVoicemail.ItemClick += MnuPhoneOptions_ItemClick;
        m_mnuPlay.ItemClick += mnuPlay_ItemClick;
        m_barNewNote.ItemClick += BarNewItem_ItemClick;
        m_barNewOpportunity.ItemClick += BarNewItem_ItemClick;
        m_barNewTask.ItemClick += BarNewItem_ItemClick;
        m_barNewFollowUp.ItemClick += BarNewItem_ItemClick;
        m_barNewAppointment.ItemClick += BarNewItem_ItemClick;
    }

    #endregion // Private Method

    protected virtual PhoneShowOptions PhoneShowOptions { get; set; }

    /// <summary>
    /// Sends each "New" submenu button to its handler and shows a wait cursor while it runs. The
    /// finally block puts the old cursor back even if a handler throws.
    /// </summary>
    private void BarNewItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        var oldCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            if (e.Item == m_barNewNote)
            {
                BarNewNote_ItemClick();
            }
            else if (e.Item == m_barNewOpportunity)
            {
                BarNewOpportunity_ItemClick();
            }
            else if (e.Item == m_barNewTask)
            {
                BarNewTask_ItemClick();
            }
            else if (e.Item == m_barNewFollowUp)
            {
                BarNewFollowUp_ItemClick();
            }
            else if (e.Item == m_barNewAppointment)
            {
                barNewAppointment_ItemClick();
            }
        }
        finally
        {
            Cursor.Current = oldCursor;
        }
    }

    // Create appointment to each user instead of all into one
    private void barNewAppointment_ItemClick(Guid userId = default)
    {
        var listView = GetRow(m_grvMain.FocusedRowHandle);
        // Nothing is created when no row is focused.
        if (listView is null)
        {
            return;
        }

        _allRelatedEntities ??= EntityDB.LoadAllRelatedEntities(listView.Id);

        PhoneEditor.CreateItem(listView, LinkedItemType.Appointment, _allRelatedEntities, userId);
    }

    private void LoadSharedCalendarsOfOtherUsers()
    {
        var calendarModule = ModuleInfoCollection.InstanceOf()[ModuleInfo.CalendarModule].PrimaryModule;
        if (calendarModule is null)
        {
            return;
        }

        // The cast assumes the calendar module returns ListSharedCalendarsArgs for this action.
        // Each owner becomes one submenu item, and the item's Tag holds the owner's Id for
        // Menu_ItemClick.
        var listSharedCalendarsArgs =
            (ListSharedCalendarsArgs)calendarModule.PerformAction(CalendarAction.ListSharedCalendars, this, null);
        foreach (var userShort in listSharedCalendarsArgs.SharedCalendarOwners)
        {
            var menuItem = new BarButtonItem
            {
                Caption = userShort.ToString(),
                ImageIndex = ControlIconList.User,
                Tag = userShort.Id
            };

            menuItem.ItemClick += Menu_ItemClick;

            m_mnuCalendar.ItemLinks.Add(menuItem);
        }
    }

    private void Menu_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Reads the owner Id stored in the Tag by LoadSharedCalendarsOfOtherUsers.
        var userId = (Guid)e.Item.Tag;
        barNewAppointment_ItemClick(userId);
    }

    private void BarNewNote_ItemClick()
    {
        var listView = GetRow(m_grvMain.FocusedRowHandle);
        if (listView is null)
        {
            return;
        }

        _allRelatedEntities ??= EntityDB.LoadAllRelatedEntities(listView.Id);

        PhoneEditor.CreateItem(listView, LinkedItemType.Note, _allRelatedEntities);
    }

    private void BarNewOpportunity_ItemClick()
    {
        var listView = GetRow(m_grvMain.FocusedRowHandle);
        if (listView is null)
        {
            return;
        }

        _allRelatedEntities ??= EntityDB.LoadAllRelatedEntities(listView.Id);

        PhoneEditor.CreateItem(listView, LinkedItemType.Opportunity, _allRelatedEntities);
    }

    private void BarNewTask_ItemClick()
    {
        var listView = GetRow(m_grvMain.FocusedRowHandle);
        if (listView is null)
        {
            return;
        }

        _allRelatedEntities ??= EntityDB.LoadAllRelatedEntities(listView.Id);

        PhoneEditor.CreateItem(listView, LinkedItemType.Task, _allRelatedEntities);
    }

    /// <summary>
    /// Takes the current row from m_bdsListView, not from the grid's focused row, and always loads
    /// related entities fresh instead of using _allRelatedEntities.
    /// </summary>
    private void BarNewFollowUp_ItemClick()
    {
        if (m_bdsListView.Current is not PhoneListView listView)
        {
            return;
        }

        // Only the first related entity that CommonDB can turn into an entity item is used, then
        // the method returns. The warning box is shown only when no entity resolves, including
        // when the list is empty.
        foreach (var relatedEntity in EntityDB.LoadAllRelatedEntities(listView.Id))
        {
            var entityItem = CommonDB.GetEntityItem(relatedEntity);
            if (entityItem is not null)
            {
                ItemAction.TaskTemplate(new List<IEntityItem> { entityItem });
                return;
            }
        }

        var message = LanguageService.GetString(LanguageItem.NoRelatedItemForFollowUp);
        var title = LanguageService.GetString(LanguageItem.CreateFollowUpTask);
        PELDEBEXMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    private void mnuPlay_ItemClick(object sender, ItemClickEventArgs e)
    {
        PlayRecordingOrVoicemail();
    }

    /// <summary>
    /// The steps run in order: set the mode, show or hide the direction menu, rearrange the
    /// columns, save, update the parent menu caption, then reload. RefreshData comes last so
    /// IsVisible sees the new PhoneShowOptions.
    /// </summary>
    private void MnuPhoneOptions_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (e.Item is not BarCheckItem mnu)
        {
            return;
        }

        if (mnu == m_mnuCallRecord)
        {
            PhoneShowOptions = PhoneShowOptions.CallHistory;
            m_mnuDirection.Visibility = BarItemVisibility.Always;
            SetDirectionDataFilter();
        }
        else if (mnu == m_mnuVoicemail)
        {
            PhoneShowOptions = PhoneShowOptions.Voicemail;
            m_mnuDirection.Visibility = BarItemVisibility.Never;
            // Voicemail mode uses its own column layout. The other two modes go through
            // SetDirectionDataFilter.
            SetDirectionCustomizedDataFilter();
        }
        else if (mnu == m_mnuPhoneAll)
        {
            PhoneShowOptions = PhoneShowOptions.All;
            m_mnuDirection.Visibility = BarItemVisibility.Always;
            SetDirectionDataFilter();
        }

        SaveFilterConfig();

        SetPhonePopupMenuCaptionAndIcon();

        RefreshData();
    }

    /// <summary>
    /// Checks exactly the option that matches PhoneShowOptions and copies its caption and icon onto
    /// the parent m_mnuPhone. If no option matches, the caption becomes empty and the image index
    /// -1.
    /// </summary>
    private void SetPhonePopupMenuCaptionAndIcon()
    {
        var caption = "";
        var imageIndex = -1;
        m_mnuCallRecord.Checked = PhoneShowOptions == PhoneShowOptions.CallHistory;
        m_mnuVoicemail.Checked = PhoneShowOptions == PhoneShowOptions.Voicemail;
        m_mnuPhoneAll.Checked = PhoneShowOptions == PhoneShowOptions.All;

        if (m_mnuCallRecord.Checked)
        {
            caption = m_mnuCallRecord.Caption;
            imageIndex = m_mnuCallRecord.ImageIndex;
        }

        if (m_mnuVoicemail.Checked)
        {
            caption = m_mnuVoicemail.Caption;
            imageIndex = m_mnuVoicemail.ImageIndex;
        }

        if (m_mnuPhoneAll.Checked)
        {
            caption = m_mnuPhoneAll.Caption;
            imageIndex = m_mnuPhoneAll.ImageIndex;
        }

        m_mnuPhone.Caption = caption;
        m_mnuPhone.ImageIndex = imageIndex;
    }

    #region Copy/Paste

    // Not allow drag contact to contact panel as the dropped contact becomes the caller, that means the call is from this contact
    protected override IList<ItemType> AllowedDropTypes => new List<ItemType>
    {
        ItemType.Calendar,
        ItemType.Company,
        ItemType.Note,
        ItemType.Opportunity,
        ItemType.Appointment,
        ItemType.Task
    };

    /// <summary>
    /// Pastes dropped calls onto a contact or company. If the grid's data source is not a
    /// PhoneListViewModel, a new waiting model is attached to the progress form over the main form.
    /// Otherwise the view model's own waiting model is used.
    /// </summary>
    protected override void Paste(DragItem<PhoneListView> dragItem, PELDEBEX.ServerCluster.Object.Entity destEntity)
    {
        var viewModel = m_bdsMain.DataSource as PhoneListViewModel;

        WaitingViewModel waitingViewModel;
        if (viewModel is null)
        {
            waitingViewModel = new WaitingViewModel();
            m_frmProgressWithWaitingViewModel.SetViewModel(waitingViewModel, Global.Global.FrmMain);
        }
        else
        {
            waitingViewModel = viewModel.WaitingViewModel;
        }

        IList<Guid> listViewIds = dragItem.ListViews.Select(x => x.Id).ToList();
        // With no drop target, the entity selected when the panel last loaded is used. Targets
        // other than Contact or Company do nothing.
        var selectedEntity = destEntity ?? m_lastLoadingArgs.SelectedEntity;
        if (selectedEntity.EntityType == EntityType.Contact)
        {
            _commandService.PastePhoneToContact(waitingViewModel, listViewIds, selectedEntity.Id);
        }
        else if (selectedEntity.EntityType == EntityType.Company)
        {
            _commandService.PastePhoneToCompany(waitingViewModel, listViewIds, selectedEntity.Id);
        }
    }

    #endregion Copy/Paste

    private void m_grvMain_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        // Rows whose source index is int.MinValue, and null values, keep their default text.
        if (e.ListSourceRowIndex == int.MinValue)
        {
            return;
        }

        if (e.Value is null)
        {
            return;
        }

        if (Equals(e.Column, m_colStartTime))
        {
            var value = (DateTime)e.Value;
            // Start times are converted to local time and shown on a 12-hour clock. A local time
            // of 14:05 shows as "02:05 PM".
            e.DisplayText = value.ToLocalTime().ToString(@"dd/MM/yyyy hh:mm tt");
        }
        else if (Equals(e.Column, m_colDuration))
        {
            // Duration is cast to int seconds. For example, 125 becomes a TimeSpan of 2 minutes 5
            // seconds before Format.FormatDuration renders it.
            e.DisplayText = Format.FormatDuration(TimeSpan.FromSeconds((int)e.Value));
        }
    }

    protected override IEntityDB<Phone, PhoneListView> EntityDB => ServerProvider.Server.PhoneDB;

    protected override string EntityName => ItemName.Phone;

    protected override string EntityNamePlural => ItemName.PhonePlural;

    protected override ItemType CurrentItemType => ItemType.Phone;

    protected override bool ShouldCurrentItemKeepFocus => true;

    protected override ItemDirection DirectionShowOptions
    {
        get => _phoneFilter.ShowDirectionOptions;
        set => _phoneFilter.ShowDirectionOptions = value;
    }

    protected override KnownUnknown KnownUnknownShowOptions
    {
        get => _phoneFilter.ShowKnownUnknownOptions;
        set => _phoneFilter.ShowKnownUnknownOptions = value;
    }

    /// <summary>
    /// The base result is ANDed with extra checks, and a switch value outside the listed cases
    /// hides the row. A log panel filters by mode, known/unknown and direction. Any other panel
    /// filters by direction only. For example, in Voicemail mode with Known and Both, a row passes
    /// only if it has a voicemail and a known caller.
    /// </summary>
    protected override bool IsVisible(PhoneListView listView)
    {
        var result = base.IsVisible(listView);

        if (IsLogPanel)
        {
            result = result
                && PhoneShowOptions switch
                {
                    PhoneShowOptions.All => true,
                    PhoneShowOptions.CallHistory => listView.HasVoicemail == false,
                    PhoneShowOptions.Voicemail => listView.HasVoicemail,
                    _ => false
                };

            result = result
                && KnownUnknownShowOptions switch
                {
                    KnownUnknown.Both => true,
                    KnownUnknown.Known => listView.IsKnown,
                    KnownUnknown.Unknown => listView.IsKnown == false,
                    _ => false
                };

            result = result
                && DirectionShowOptions switch {
                    ItemDirection.Both => true,
                    ItemDirection.Incoming => listView.Direction == ItemDirection.Incoming,
                    ItemDirection.Outgoing => listView.Direction == ItemDirection.Outgoing,
                    _ => false
                };
        }
        else
        {
            result = result
                && DirectionShowOptions switch {
                    ItemDirection.Both => true,
                    ItemDirection.Incoming => listView.Direction == ItemDirection.Incoming,
                    ItemDirection.Outgoing => listView.Direction == ItemDirection.Outgoing,
                    _ => false
                };
        }


        return result;
    }

    /// <summary>
    /// The order of checks decides the icon. A voicemail wins over a recording, and a recording
    /// beats a plain direction. A row whose direction is neither Incoming nor Outgoing gets the
    /// generic call icon, even if it has a recording.
    /// </summary>
    protected override Image GetIcon(PhoneListView listView)
    {
        if (listView is null)
        {
            return null;
        }

        if (listView.HasVoicemail)
        {
            return ControlIconList.ImageList.Images[ControlIconList.VoicemailList];
        }

        if (listView.HasRecording && listView.Direction == ItemDirection.Incoming)
        {
            return ControlIconList.ImageList.Images[ControlIconList.CallIncomingRecording];
        }

        if (listView.HasRecording && listView.Direction == ItemDirection.Outgoing)
        {
            return ControlIconList.ImageList.Images[ControlIconList.CallOutgoingRecording];
        }

        if (listView.Direction == ItemDirection.Incoming)
        {
            return ControlIconList.ImageList.Images[ControlIconList.CallIncoming];
        }

        if (listView.Direction == ItemDirection.Outgoing)
        {
            return ControlIconList.ImageList.Images[ControlIconList.CallOutgoing];
        }

        return ControlIconList.ImageList.Images[ControlIconList.PhoneCall];
    }

    protected override PhoneListViewModel CreateListViewModel(ListResponse<PhoneListView> listViews) => new(listViews);

    /// <summary>
    /// Opening a call goes through the phone module's Edit action with the row Id, not through an
    /// editor created here.
    /// </summary>
    protected override void Edit(PhoneListView listView)
    {
        if (listView is null)
        {
            return;
        }

        Actions.PerformAction(
            ModuleInfo.PhoneModule,
            PhoneAction.Edit,
            this,
            new IdEventArgs(listView.Id)
        );
    }

    /// <summary>
    /// Sets menu states for zero, one or many selected rows. BeginUpdate/EndUpdate sit in
    /// try/finally so the bar manager is always released.
    /// </summary>
    protected override void SetButtons()
    {
        base.SetButtons();
        m_barManager.BeginUpdate();

        // Clears the related-entity cache on every selection change so the "New" actions reload it
        // for the new row.
        _allRelatedEntities = null;

        try
        {
            if (m_grvMain.SelectedRowsCount == 0)
            {
                m_mnuNewItem.Enabled = false;

                m_mnuPopulate.Visibility = BarItemVisibility.Never;
                m_mnuPopulate.Enabled = false;

                m_mnuPlay.Enabled = false;
                m_mnuFind.Enabled = false;
            }
            else if (m_grvMain.SelectedRowsCount == 1)
            {
                var phoneView = GetRow(m_grvMain.FocusedRowHandle);

                // Play is enabled only when the single selected call has a voicemail or a
                // recording to play.
                if (phoneView.HasVoicemail || phoneView.HasRecording)
                {
                    m_mnuPlay.Enabled = true;
                }
                else
                {
                    m_mnuPlay.Enabled = false;
                }

                m_mnuFind.Enabled = phoneView.IsKnown;

                // Populate is offered only for unknown callers that belong to the login user. For
                // an unknown call owned by someone else the menu is hidden and disabled.
                if (phoneView.IsKnown)
                {
                    m_mnuPopulate.Visibility = BarItemVisibility.Never;
                    m_mnuPopulate.Enabled = false;
                }
                else if (phoneView.OwnerId == Global.Global.LoginUserId)
                {
                    m_mnuPopulate.Visibility = BarItemVisibility.Always;
                    m_mnuPopulate.Enabled = true;
                }
                else
                {
                    m_mnuPopulate.Visibility = BarItemVisibility.Never;
                    m_mnuPopulate.Enabled = false;
                }

                var enableNew = PermissionDB.IsAuthorized(phoneView, AccessRight.Member);
                m_mnuNewItem.Enabled = enableNew;
            }
            else
            {
                m_mnuPlay.Enabled = false;
                m_mnuFind.Enabled = false;

                // With several rows selected, Populate stays visible but disabled, while New, Play
                // and Find are disabled.
                m_mnuPopulate.Visibility = BarItemVisibility.Always;
                m_mnuPopulate.Enabled = false;

                m_mnuNewItem.Enabled = false;
            }
        }
        finally
        {
            m_barManager.EndUpdate();
        }
    }

    /// <summary>
    /// Copies each call's audio to a temp file and returns one path per input row. The result is
    /// index-aligned, and rows with no file id are left null. A recording is used before a
    /// voicemail.
    /// </summary>
    protected override string[] GetPendingCopyFiles(IList<PhoneListView> listViews)
    {
        var files = new string[listViews.Count];

        for (var i = 0; i < listViews.Count; i++)
        {
            var listView = listViews[i];

            var fileId = listView.HasRecording
                ? listView.RecordingBinaryFileId
                : listView.VoicemailBinaryFileId;

            if (fileId != Guid.Empty)
            {
                var binPath = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(fileId);

                // Incoming calls are named after the caller and others after the callee. The name
                // is used if present, otherwise the number.
                var fileName = listView.Direction == ItemDirection.Incoming
                    ? !string.IsNullOrWhiteSpace(listView.CallerName)
                        ? listView.CallerName
                        : listView.CallerNumber
                    : !string.IsNullOrWhiteSpace(listView.CalleeName)
                        ? listView.CalleeName
                        : listView.CalleeNumber;

                // If name and number are both blank, a temporary name is generated. Otherwise
                // invalid characters are replaced; for example, the name "A/B" becomes "A_B" plus
                // the downloaded file's extension.
                fileName = !string.IsNullOrWhiteSpace(fileName)
                    ? ToFileName(fileName) + Path.GetExtension(binPath)
                    : PELDEBEX.Utils.Common.Disk.GetTempFileName(Path.GetExtension(binPath));

                var path = Path.Combine(PELDEBEX.Utils.Common.Disk.GetTempFolder(Global.Global.TempPath), fileName);

                File.Copy(binPath, path);
                files[i] = path;
            }
        }

        return files;
    }

    /// <summary>
    /// Replaces each character that Path.GetInvalidFileNameChars lists with '_' and keeps the
    /// length the same.
    /// </summary>
    private static string ToFileName(string name)
    {
        var invalidChars = Path.GetInvalidFileNameChars();
        return new string(name.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
    }

    protected override IBasePanelCommandService<PhoneListView> PanelCommandService => _commandService;

    /// <summary>
    /// Column layout for voicemail mode. A VisibleIndex of -1 hides To, To Number and Status. The
    /// two direction columns are left unchanged.
    /// </summary>
    private void SetDirectionCustomizedDataFilter()
    {
        m_colIcon.VisibleIndex = 0;
        m_colFrom.VisibleIndex = 1;
        m_colFrom2.VisibleIndex = 2;
        m_colTo.VisibleIndex = -1;
        m_colToNumber.VisibleIndex = -1;
        m_colStartTime.VisibleIndex = 3;
        m_colDuration.VisibleIndex = 4;
        m_colStatus.VisibleIndex = -1;
    }

    private void PlayRecordingOrVoicemail()
    {
        // Playback goes through the media player module with empty arguments, so that module
        // decides what to play.
        Actions.PerformAction(ModuleInfo.MediaPlayerModule, PhoneAction.PlayRecordingOrVoicemail, this, EventArgs.Empty);
    }

    protected override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        m_colFrom.Caption = LanguageService.GetString(LanguageItem.CallFrom);
        m_colFrom2.Caption = LanguageService.GetString(LanguageItem.CallFromNumber);
        m_colTo.Caption = LanguageService.GetString(LanguageItem.CallTo);
        m_colToNumber.Caption = LanguageService.GetString(LanguageItem.CallToNumber);
        m_colStartTime.Caption = LanguageService.GetString(LanguageItem.CallDateTime);
        m_colDuration.Caption = LanguageService.GetString(LanguageItem.CallDuration);
        m_colStatus.Caption = LanguageService.GetString(LanguageItem.CallStatus);
        m_colDirection.Caption = LanguageService.GetString(LanguageItem.ItemDirection);
        m_colDirection2.Caption = LanguageService.GetString(LanguageItem.ItemDirection);

        // This generic caption is overwritten by the SetPhonePopupMenuCaptionAndIcon call at the
        // end, which restores the caption of the checked option.
        m_mnuPhone.Caption = LanguageService.GetString(LanguageItem.CallHistoryAndVoicemail);
        m_mnuPhoneAll.Caption = LanguageService.GetString(LanguageItem.CallHistoryAndVoicemail);
        m_mnuCallRecord.Caption = LanguageService.GetString(LanguageItem.CallHistory);
        m_mnuVoicemail.Caption = LanguageService.GetString(LanguageItem.Voicemail);

        m_mnuNewItem.Caption = LanguageService.GetString(LanguageItem.New) + " ...";
        m_barNewNote.Caption = ItemName.Note;
        m_barNewOpportunity.Caption = ItemName.Opportunity;
        m_barNewTask.Caption = ItemName.Task;
        m_barNewFollowUp.Caption = ItemName.Task + @" " + LanguageService.GetString(LanguageItem.FollowUp);
        m_barNewAppointment.Caption = LanguageService.GetString(LanguageItem.Appointment);
        // The OtherCalendar text is a format string, and the "Appointment" text is put into it.
        m_mnuCalendar.Caption = string.Format(LanguageService.GetString(LanguageItem.OtherCalendar),
            LanguageService.GetString(LanguageItem.Appointment));

        SetPhonePopupMenuCaptionAndIcon();
    }

    #region Component Designer generated code

    private IContainer components;
    protected GridColumn m_colFrom;
    protected GridColumn m_colStatus;
    protected GridColumn m_colStartTime;
    protected GridColumn m_colDuration;
    protected GridColumn m_colTo;
    protected GridColumn m_colToNumber;
    protected BarSubItem m_mnuPhone;
    protected BarCheckItem m_mnuPhoneAll;
    protected BarCheckItem m_mnuCallRecord;
    protected BarCheckItem m_mnuVoicemail;
    private GridColumn m_colFrom2;
    /// <summary>
    /// m_colDirection and m_colDirection2 both bind to "Direction". Only m_colDirection2 is set
    /// visible here at design time.
    /// </summary>
    private GridColumn m_colDirection;
    protected BarSubItem m_mnuNewItem;
    private BarButtonItem m_barNewNote;
    private BarButtonItem m_barNewOpportunity;
    private BarButtonItem m_barNewTask;
    private BarButtonItem m_barNewAppointment;
    private BarSubItem m_mnuCalendar;
    private BarButtonItem m_barNewFollowUp;
    private GridColumn m_colDirection2;

    /// <summary>
    /// Creates the phone-specific columns and menu items and adds them to the grid and bar manager
    /// inherited from the base panel. The grid is read-only, allows multi-select and is sorted by
    /// start time, newest first. The m_mnuPhone and m_mnuNewItem submenus are linked into the main
    /// bar.
    /// </summary>
    private void InitializeComponent()
    {
        m_colFrom = new GridColumn();
        m_colStatus = new GridColumn();
        m_colStartTime = new GridColumn();
        m_colDuration = new GridColumn();
        m_colToNumber = new GridColumn();
        m_colTo = new GridColumn();
        m_mnuPhone = new BarSubItem();
        m_mnuPhoneAll = new BarCheckItem();
        m_mnuCallRecord = new BarCheckItem();
        m_mnuVoicemail = new BarCheckItem();
        m_colFrom2 = new GridColumn();
        m_colDirection = new GridColumn();
        m_mnuNewItem = new BarSubItem();
        m_barNewNote = new BarButtonItem();
        m_barNewOpportunity = new BarButtonItem();
        m_barNewTask = new BarButtonItem();
        m_barNewFollowUp = new BarButtonItem();
        m_barNewAppointment = new BarButtonItem();
        m_mnuCalendar = new BarSubItem();
        m_colDirection2 = new GridColumn();
        ((ISupportInitialize)m_grdMain).BeginInit();
        ((ISupportInitialize)m_barManager).BeginInit();
        ((ISupportInitialize)m_ppuMain).BeginInit();
        ((ISupportInitialize)m_bdsMain).BeginInit();
        ((ISupportInitialize)m_grvMain).BeginInit();
        ((ISupportInitialize)m_repPictureEdit).BeginInit();
        ((ISupportInitialize)m_bdsListView).BeginInit();
        ((ISupportInitialize)m_splMain).BeginInit();
        ((ISupportInitialize)m_splMain.Panel1).BeginInit();
        m_splMain.Panel1.SuspendLayout();
        ((ISupportInitialize)m_splMain.Panel2).BeginInit();
        m_splMain.SuspendLayout();
        ((ISupportInitialize)m_pucDateBrowser).BeginInit();
        ((ISupportInitialize)m_pnlTop).BeginInit();
        SuspendLayout();
        // 
        // m_colIcon
        // 
        m_colIcon.ImageOptions.Alignment = StringAlignment.Center;
        m_colIcon.OptionsColumn.AllowSize = false;
        m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.True;
        m_colIcon.OptionsColumn.FixedWidth = true;
        m_colIcon.OptionsColumn.ShowCaption = false;
        m_colIcon.OptionsFilter.AllowFilter = false;
        // 
        // m_grdMain
        // 
        m_grdMain.Location = new Point(0, 4);
        m_grdMain.RepositoryItems.AddRange(new RepositoryItem[] { m_repPictureEdit });
        m_grdMain.Size = new Size(1251, 517);
        // 
        // m_barMain
        // 
        m_barMain.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_mnuPhone, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(m_mnuNewItem)
        });
        m_barMain.OptionsBar.AllowQuickCustomization = false;
        m_barMain.OptionsBar.DisableClose = true;
        m_barMain.OptionsBar.DisableCustomization = true;
        m_barMain.OptionsBar.UseWholeRow = true;
        // 
        // m_barManager
        // 
        m_barManager.Items.AddRange(new BarItem[]
        {
            m_mnuPhone,
            m_mnuPhoneAll,
            m_mnuCallRecord,
            m_mnuVoicemail,
            m_mnuNewItem,
            m_barNewNote,
            m_barNewOpportunity,
            m_barNewTask,
            m_barNewFollowUp,
            m_barNewAppointment,
            m_mnuCalendar
        });
        m_barManager.MaxItemId = 66;
        // 
        // m_grvMain
        // 
        m_grvMain.Appearance.Empty.BackColor = Color.FromArgb(236, 246, 255);
        m_grvMain.Appearance.Empty.Options.UseBackColor = true;
        m_grvMain.Appearance.EvenRow.BackColor = Color.FromArgb(236, 246, 255);
        m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
        m_grvMain.Appearance.FocusedRow.BackColor = Color.FromArgb(38, 109, 189);
        m_grvMain.Appearance.FocusedRow.ForeColor = Color.White;
        m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
        m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
        m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
        m_grvMain.Appearance.HideSelectionRow.BackColor = Color.FromArgb(105, 170, 225);
        m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
        m_grvMain.Appearance.HorzLine.BackColor = Color.FromArgb(104, 184, 251);
        m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
        m_grvMain.Appearance.OddRow.BackColor = Color.FromArgb(247, 251, 255);
        m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
        m_grvMain.Appearance.SelectedRow.BackColor = Color.FromArgb(83, 155, 215);
        m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
        m_grvMain.Columns.AddRange(new GridColumn[]
        {
            m_colFrom,
            m_colFrom2,
            m_colTo,
            m_colToNumber,
            m_colStartTime,
            m_colDuration,
            m_colStatus,
            m_colDirection,
            m_colDirection2
        });
        m_grvMain.OptionsBehavior.Editable = false;
        m_grvMain.OptionsBehavior.ReadOnly = true;
        m_grvMain.OptionsLayout.StoreDataSettings = false;
        m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
        m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
        m_grvMain.OptionsSelection.MultiSelect = true;
        m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
        m_grvMain.OptionsView.EnableAppearanceOddRow = true;
        m_grvMain.OptionsView.ShowFooter = true;
        m_grvMain.OptionsView.ShowGroupPanel = false;
        m_grvMain.OptionsView.ShowIndicator = false;
        m_grvMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        m_grvMain.SortInfo.AddRange(new GridColumnSortInfo[]
        {
            new GridColumnSortInfo(m_colStartTime, ColumnSortOrder.Descending)
        });
        // 
        // m_colFrom
        // 
        m_colFrom.Caption = "From";
        m_colFrom.Name = "m_colFrom";
        m_colFrom.OptionsColumn.FixedWidth = true;
        m_colFrom.Visible = true;
        m_colFrom.VisibleIndex = 1;
        m_colFrom.Width = 100;
        // 
        // m_colStatus
        // 
        m_colStatus.Caption = "Status";
        m_colStatus.Name = "m_colStatus";
        m_colStatus.OptionsColumn.FixedWidth = true;
        m_colStatus.Visible = true;
        m_colStatus.VisibleIndex = 7;
        m_colStatus.Width = 60;
        // 
        // m_colStartTime
        // 
        m_colStartTime.Caption = "Start Time";
        m_colStartTime.Name = "m_colStartTime";
        m_colStartTime.OptionsColumn.FixedWidth = true;
        m_colStartTime.Visible = true;
        m_colStartTime.VisibleIndex = 5;
        m_colStartTime.Width = 120;
        // 
        // m_colDuration
        // 
        m_colDuration.Caption = "Duration";
        m_colDuration.Name = "m_colDuration";
        m_colDuration.OptionsColumn.FixedWidth = true;
        m_colDuration.Visible = true;
        m_colDuration.VisibleIndex = 6;
        m_colDuration.Width = 90;
        // 
        // m_colToNumber
        // 
        m_colToNumber.Caption = "To Number";
        m_colToNumber.Name = "m_colToNumber";
        m_colToNumber.OptionsColumn.FixedWidth = true;
        m_colToNumber.Visible = true;
        m_colToNumber.VisibleIndex = 4;
        m_colToNumber.Width = 100;
        // 
        // m_colTo
        // 
        m_colTo.Caption = "To";
        m_colTo.Name = "m_colTo";
        m_colTo.OptionsColumn.FixedWidth = true;
        m_colTo.Visible = true;
        m_colTo.VisibleIndex = 3;
        m_colTo.Width = 100;
        // 
        // m_mnuPhone
        // 
        m_mnuPhone.Caption = "Phone";
        m_mnuPhone.Id = 52;
        m_mnuPhone.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(m_mnuPhoneAll),
            new LinkPersistInfo(m_mnuCallRecord),
            new LinkPersistInfo(m_mnuVoicemail)
        });
        m_mnuPhone.Name = "m_mnuPhone";
        m_mnuPhone.PaintStyle = BarItemPaintStyle.CaptionInMenu;
        // 
        // m_mnuPhoneAll
        // 
        m_mnuPhoneAll.Caption = "All";
        m_mnuPhoneAll.Id = 53;
        m_mnuPhoneAll.Name = "m_mnuPhoneAll";
        // 
        // m_mnuCallRecord
        // 
        m_mnuCallRecord.Caption = "Call History";
        m_mnuCallRecord.Id = 54;
        m_mnuCallRecord.Name = "m_mnuCallRecord";
        // 
        // m_mnuVoicemail
        // 
        m_mnuVoicemail.Caption = "Voicemail";
        m_mnuVoicemail.Id = 55;
        m_mnuVoicemail.Name = "m_mnuVoicemail";
        // 
        // m_colFrom2
        // 
        m_colFrom2.Caption = "From Number";
        m_colFrom2.Name = "m_colFrom2";
        m_colFrom2.OptionsColumn.FixedWidth = true;
        m_colFrom2.Visible = true;
        m_colFrom2.VisibleIndex = 2;
        m_colFrom2.Width = 100;
        // 
        // m_colDirection
        // 
        m_colDirection.Caption = "Direction";
        m_colDirection.Name = "m_colDirection";
        // 
        // m_mnuNewItem
        // 
        m_mnuNewItem.Caption = "New";
        m_mnuNewItem.Id = 59;
        m_mnuNewItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(m_barNewNote),
            new LinkPersistInfo(m_barNewOpportunity),
            new LinkPersistInfo(m_barNewTask),
            new LinkPersistInfo(m_barNewFollowUp),
            new LinkPersistInfo(m_barNewAppointment),
            new LinkPersistInfo(m_mnuCalendar)
        });
        m_mnuNewItem.Name = "m_mnuNewItem";
        m_mnuNewItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // m_barNewNote
        // 
        m_barNewNote.Caption = "Note";
        m_barNewNote.Id = 60;
        m_barNewNote.Name = "m_barNewNote";
        // 
        // m_barNewOpportunity
        // 
        m_barNewOpportunity.Caption = "Opportunity";
        m_barNewOpportunity.Id = 61;
        m_barNewOpportunity.Name = "m_barNewOpportunity";
        // 
        // m_barNewTask
        // 
        m_barNewTask.Caption = "Task";
        m_barNewTask.Id = 62;
        m_barNewTask.Name = "m_barNewTask";
        // 
        // m_barNewFollowUp
        // 
        m_barNewFollowUp.Caption = "Follow-up Task";
        m_barNewFollowUp.Id = 63;
        m_barNewFollowUp.Name = "m_barNewFollowUp";
        // 
        // m_barNewAppointment
        // 
        m_barNewAppointment.Caption = "Appointment";
        m_barNewAppointment.Id = 64;
        m_barNewAppointment.Name = "m_barNewAppointment";
        // 
        // m_mnuCalendar
        // 
        m_mnuCalendar.Caption = "Other Calendar";
        m_mnuCalendar.Id = 65;
        m_mnuCalendar.Name = "m_mnuCalendar";
        // 
        // m_colDirection2
        // 
        m_colDirection2.Caption = "Direction";
        m_colDirection2.Name = "m_colDirection2";
        m_colDirection2.OptionsColumn.FixedWidth = true;
        m_colDirection2.Visible = true;
        m_colDirection2.VisibleIndex = 8;
        m_colDirection2.Width = 60;
        // 
        // CtrlPhoneBasePanel
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        Name = "CtrlPhoneBasePanel";
        Size = new Size(1251, 552);
        ((ISupportInitialize)m_grdMain).EndInit();
        ((ISupportInitialize)m_barManager).EndInit();
        ((ISupportInitialize)m_ppuMain).EndInit();
        ((ISupportInitialize)m_bdsMain).EndInit();
        ((ISupportInitialize)m_grvMain).EndInit();
        ((ISupportInitialize)m_repPictureEdit).EndInit();
        ((ISupportInitialize)m_bdsListView).EndInit();
        ((ISupportInitialize)m_splMain.Panel1).EndInit();
        m_splMain.Panel1.ResumeLayout(false);
        m_splMain.Panel1.PerformLayout();
        ((ISupportInitialize)m_splMain.Panel2).EndInit();
        ((ISupportInitialize)m_splMain).EndInit();
        m_splMain.ResumeLayout(false);
        ((ISupportInitialize)m_pucDateBrowser).EndInit();
        ((ISupportInitialize)m_pnlTop).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
