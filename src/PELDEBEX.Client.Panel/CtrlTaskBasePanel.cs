/*
 * Shows tasks in a read-only, multi-select DevExpress grid built on a shared entity-list base. The
 * panel draws status and priority icons, filters rows by assignee name and can hide completed
 * tasks. From the selection it can mark tasks completed, reassign the focused task, or create a
 * linked note, opportunity or appointment. The constructor runs the designer setup, then images
 * and menu state, then column field binding, then event wiring; each later step uses columns and
 * menu items that InitializeComponent creates. SetButtons enables commands from the selection and
 * write permission and clears the cached related-entity list, which the create commands reload on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PELDEBEX.Client.Global;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Client.Global;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Supplies the task-specific pieces the generic base needs: the task data service, singular
    /// and plural names, item type, a visibility rule, a list view model and an icon. It adds the
    /// task columns and menus on top of these.
    /// </summary>
    public class CtrlTaskBasePanel : CtrlTaskBasePanelBase
    {
        #region Private Variables
        /// <summary>
        /// Backing field for ShowCompleted. It starts false, so completed tasks are hidden until
        /// the check item is toggled, unless a subclass overrides the property.
        /// </summary>
        private bool m_blnShowCompleted;
        /// <summary>
        /// Related entities loaded for the focused task, where null means not yet loaded.
        /// SetButtons resets it to null on every button refresh, so the next create command reloads
        /// it for whatever row is then focused.
        /// </summary>
        private IList<ServerCluster.Object.Entity> m_lstOtherSharedCalendars;
        private System.ComponentModel.IContainer components;
        #endregion
        // Task columns
        protected DevExpress.XtraGrid.Columns.GridColumn m_colType;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colSubject;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colPriority;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colStatus;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colStartDate;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colDueDate;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colPercentComplete;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colAssignedTo;
        // Repositories
        protected DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_repProgress;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repStatus;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repPriority;

        // Task menu items
        protected DevExpress.XtraBars.BarCheckItem m_mnuShowCompleted;
        protected DevExpress.XtraBars.BarButtonItem m_mnuMarkCompleted;

        // Custom columns
        private DevExpress.XtraGrid.Columns.GridColumn m_colCustomField1;
        private DevExpress.XtraGrid.Columns.GridColumn m_colCustomField2;
        private DevExpress.XtraGrid.Columns.GridColumn m_colCustomField3;
        // Create menu items
        protected DevExpress.XtraBars.BarSubItem m_mnuNewItem;
        private DevExpress.XtraBars.BarButtonItem m_mnuNewNote;
        private DevExpress.XtraBars.BarButtonItem m_mnuNewOpportunity;
        private DevExpress.XtraBars.BarButtonItem m_mnuNewAppointment;
        private DevExpress.XtraBars.BarSubItem m_mnuAppointmentInSharedCalendar;
        #region Public Properties
        
        /// <summary>
        /// Virtual, so a subclass value drives both the initial check state set in
        /// InitializeControls and the filter in IsVisible.
        /// </summary>
        protected virtual bool ShowCompleted {
            get { return m_blnShowCompleted; }
            set { m_blnShowCompleted = value; } 
        }
        #endregion
        /// <summary>
        /// The order matters: InitializeComponent creates every column and menu item the later
        /// steps touch. Events are attached last, after field names are bound.
        /// </summary>
        protected CtrlTaskBasePanel()
        {
            InitializeComponent();
            InitializeControls();
            InitializeViews();
            InitializeEvents();
        }

        /// <summary>
        /// Sets the default icons, mirrors the base filter flags into their check items, fills the
        /// shared-calendar submenu and decides whether it shows, all inside a suspended layout.
        /// </summary>
        private void InitializeControls()
        {
			
			SuspendLayout();
			
			//Set images
			m_repPriority.ContextImage = ControlIconList.TaskPriorityIcons.Images[0];
			m_repStatus.ContextImage = ControlIconList.TaskStatusIcons.Images[0];
			m_mnuMarkCompleted.ImageIndex = ControlIconList.Checkmark;
			m_mnuNewItem.ImageIndex = ControlIconList.NewItems;
			m_mnuNewNote.ImageIndex = ControlIconList.Note;
			m_mnuNewOpportunity.ImageIndex = ControlIconList.Opportunity;
			m_mnuNewAppointment.ImageIndex = ControlIconList.Calendar;
			m_mnuAppointmentInSharedCalendar.ImageIndex = ControlIconList.Calendar;


			//Set menu checked state
			m_mnuCreatedByMe.Checked = CreatedByMe;
			m_mnuAssignedToMe.Checked = AssignedToMe;
			m_mnuSharedToMe.Checked = SharedWithMe;
			m_mnuShowCompleted.Checked = ShowCompleted;
			// This must run before the visibility test below, which hides the submenu when this
			// call added no child links.
			CreateShareCalendarsMenuItem();
			
			//Hide appointment in shared calendar menu item if needed
			if(Global.Global.IsEnabled(ClientFeatureType.Calendar)) {
				m_mnuAppointmentInSharedCalendar.Visibility = PermissionDB.IsAuthorized(
					new OwnerItem(ItemType.User, Global.Global.LoginUserId), AccessRight.Read) ? 
					BarItemVisibility.Always : BarItemVisibility.Never;

				if(m_mnuAppointmentInSharedCalendar.ItemLinks.Count==0) {
					m_mnuAppointmentInSharedCalendar.Visibility = BarItemVisibility.Never;
				}

			}
			else {
				m_mnuAppointmentInSharedCalendar.Visibility = BarItemVisibility.Never;
			}				
					

			ResumeLayout();
			PerformLayout();
			
         
		}
		/// <summary>
		/// Binds each column to a TaskListView field. The display, drawing and filter handlers find
		/// their values through these names; for example, CustomRowFilter reads
		/// m_colAssignedTo.FieldName from the list source row.
		/// </summary>
		private void InitializeViews()
		{
			m_colSubject.FieldName = TaskListView.FieldName.Subject;
			m_colStartDate.FieldName = TaskListView.FieldName.StartDate;
			m_colDueDate.FieldName = TaskListView.FieldName.EndDate;
			m_colPercentComplete.FieldName = TaskListView.FieldName.Process;
			m_colPriority.FieldName = TaskListView.FieldName.Priority;
			m_colStatus.FieldName = TaskListView.FieldName.Status;
			m_colType.FieldName = TaskListView.FieldName.Class;
			m_colAssignedTo.FieldName = TaskListView.FieldName.AssignedTo;
			m_colCustomField1.FieldName = TaskListView.FieldName.CustomField1;
			m_colCustomField2.FieldName = TaskListView.FieldName.CustomField2;
			m_colCustomField3.FieldName = TaskListView.FieldName.CustomField3;
		}

        /// <summary>
        /// Attaches the grid display, drawing and assignee-filter handlers, then routes the menu
        /// clicks.
        /// </summary>
        private void InitializeEvents() {
            m_grvMain.CustomColumnDisplayText += CtrlTaskBasePanelBase_CustomColumnDisplayText;
            m_grvMain.CustomDrawCell += m_grvMain_CustomDrawCell;

            m_colAssignedTo.OptionsFilter.AllowFilter = true;
            m_grvMain.ShowFilterPopupListBox += m_grvMain_PopulateFilteringComboBox;
            // Assignee cells hold a list of TaskAssignee rather than one value, so this handler
            // checks the active filter itself. A row is hidden and marked handled when its list
            // has no user whose name matches the filter value under StringUtils.EqualsInvariant.
            // For example, with the filter "Ann", assignees [Bob, Ann] stay visible while [Bob] is
            // hidden. Matching rows are left to the grid's normal filtering.
            m_grvMain.CustomRowFilter += (o,re)=>
            {
                // 遍历当前筛选设置
                foreach (ViewColumnFilterInfo filterInfo in m_grvMain.ActiveFilter)
                {
                    if (filterInfo.Column == m_colAssignedTo && !filterInfo.IsEmpty)
                    {
                        string value = filterInfo.Filter.Value?.ToString();
                        // An empty or whitespace filter value leaves the row untouched, so the
                        // grid's own filtering decides.
                        if (string.IsNullOrWhiteSpace(value)) return;

                        var assignees =
                            (IList<TaskAssignee>)
                            m_grvMain.GetListSourceRowCellValue(re.ListSourceRow, m_colAssignedTo.FieldName);


                        if (assignees == null || !assignees.Any(m => StringUtils.EqualsInvariant(m.User.Name, value)))
                        {
                            re.Visible = false;
                            re.Handled = true; // 阻止默认筛选
                            return;
                        }
                        // Only the first non-empty assignee filter entry is examined.
                        break;
                    }
                }
            };
            // Re-runs row filtering whenever a column filter changes on the view that owns the
            // assignee column, so the custom rule above is applied again.
            m_colAssignedTo.View.ColumnFilterChanged += (e,m)=>
            {
                m_grvMain.RefreshData();
            };
			
			//Initialize menu item events
			m_mnuAssign.ItemClick += m_mnuItem_ItemClick;
			m_mnuMarkCompleted.ItemClick += m_mnuItem_ItemClick;
			m_mnuShowCompleted.ItemClick += m_mnuShowCompleted_ItemClick;
			m_mnuNewNote.ItemClick += m_mnuItem_ItemClick;
			m_mnuNewOpportunity.ItemClick += m_mnuItem_ItemClick;
			m_mnuNewAppointment.ItemClick += m_mnuItem_ItemClick;
		}

	    /// <summary>
	    /// Builds a new list on every read. These are the item types that may be dropped onto the
	    /// panel.
	    /// </summary>
	    protected override IList<ItemType> AllowedDropTypes
	    {
		    get {
		    return new List<ItemType>() {
			    ItemType.Note, ItemType.Company,
			    ItemType.Contact, ItemType.Contract, ItemType.User,
			    ItemType.PaymentPlan, ItemType.Opportunity
		    };
		    }
	    }

	    
        /// <summary>
        /// The repository items carry only image 0 as a default, so each status or priority cell
        /// gets its own icon here. The row's IconIndex selects the image from the matching shared
        /// icon list. Invalid handles and rows with no data object are skipped.
        /// </summary>
        void m_grvMain_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle) return;
            if (GetRow(e.RowHandle) == null) return;

            if (e.Column == m_colStatus)
            {
                TaskListView row = (TaskListView)GetRow(e.RowHandle);
                ((TextEditViewInfo)((GridCellInfo)e.Cell).ViewInfo).ContextImage = ControlIconList.TaskStatusIcons.Images[row.Status.IconIndex];
            }
            else if (e.Column == m_colPriority)
            {
                TaskListView row = (TaskListView)GetRow(e.RowHandle);
                ((TextEditViewInfo)((GridCellInfo)e.Cell).ViewInfo).ContextImage = ControlIconList.TaskPriorityIcons.Images[row.Priority.IconIndex];
            }
        }
        /// <summary>
        /// Replaces the assignee filter dropdown with a show-all entry followed by one entry per
        /// distinct assignee name. The names are gathered from the rows currently in the view, and
        /// the HashSet collapses duplicates: two tasks both assigned to Ann yield one "Ann" entry,
        /// and the order is not sorted. Each name entry stores the name as its filter value, which
        /// CustomRowFilter reads back.
        /// </summary>
        void m_grvMain_PopulateFilteringComboBox(object sender, FilterPopupListBoxEventArgs e)
        {
            // 判断当前筛选列是否是 AssignedTo
            if (e.Column == m_colAssignedTo)
            {
                e.ComboBox.Items.Clear();

                // 构造唯一的 assignee 名称集合
                HashSet<string> uniqueAssignees = new HashSet<string>();
                for (int i = 0; i < m_grvMain.RowCount; i++)
                {
                    var assignees = (IList<TaskAssignee>)m_grvMain.GetRowCellValue(i, m_colAssignedTo);
                    if (assignees != null)
                    {
                        foreach (var assignee in assignees)
                        {
                            uniqueAssignees.Add(assignee.User.Name);
                        }
                    }
                }

                // 添加空白选项
                var defaultFilterInfo = new ColumnFilterInfo(ColumnFilterType.None, "", m_colAssignedTo.FieldName);
                e.ComboBox.Items.Add(new FilterItem("(显示所有)", defaultFilterInfo)); // 自定义显示内容

                // 添加动态筛选项
                foreach (var name in uniqueAssignees)
                {
                    CriteriaOperator op = new ContainsOperator( m_colAssignedTo.FieldName,null);
                    var filterInfo = new ColumnFilterInfo(ColumnFilterType.Custom, name, op, name);
                    e.ComboBox.Items.Add(new FilterItem(name, filterInfo));
                }
            }
        }
		/// <summary>
		/// Formats the date columns and the assignee column. Null values and invalid handles keep
		/// the default text.
		/// </summary>
		void CtrlTaskBasePanelBase_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
			if (e.ListSourceRowIndex == GridControl.InvalidRowHandle) return;
			if (e.Value == null) return;
			if (e.Column == m_colStartDate || e.Column == m_colDueDate) {
				DateTime dt = (DateTime)e.Value;
				DateTime min = new DateTime(1900,1,1);
				// Dates earlier than the 1900 threshold show as empty text. Other dates are
				// converted with ToLocalTime, which treats a value of unspecified kind as UTC, and
				// then formatted to minute precision.
				e.DisplayText = (dt<min)?"":dt.ToLocalTime().ToString("yyyy-MM-dd HH:mm");
			}
			else if(e.Column == m_colAssignedTo) {
				var assignees = e.Value as IList<TaskAssignee>;
				if (assignees != null) {
					// Joins the assignee names with semicolons, so [Ann, Bob] displays as
					// "Ann;Bob".
					var displayNames = assignees.Select(t => t.User.Name).ToArray();
					e.DisplayText = string.Join(";", displayNames);
				}
			}
		}
       
		/// <summary>
		/// Sends every selected row, not only the focused one, to the task service in a single
		/// call.
		/// </summary>
		private void TaskMarkAsCompleted()
		{
		     IList<TaskListView>  listViews = m_grvMain.GetSelectedRows().Select(GetRow).ToList();
		
		     ServerProvider.Server.TaskDB.MarkAsCompleted(listViews);
		}

    	#region CtrlTaskBasePanelBase Member
		/// <summary>
		/// The task service serves the base class for loading, and this panel for Get, Update and
		/// LoadAllRelatedEntities.
		/// </summary>
		protected override IEntityDB<Task, TaskListView> EntityDB {
			get { return ServerProvider.Server.TaskDB; }
		}

		protected override string EntityName {
			get { return ItemName.Task; }
		}

		protected override string EntityNamePlural {
			get { return ItemName.TaskPlural; }
		}

		protected override ItemType CurrentItemType {
			get { return ItemType.Task; }
		}

		/// <summary>
		/// Adds to the base visibility rule: a completed task passes only while ShowCompleted is
		/// true.
		/// </summary>
		protected override bool IsVisible(TaskListView listView) {
            return base.IsVisible(listView) && 
				(ShowCompleted || !listView.Status.IsCompleted);
		}

		/// <summary>
		/// Returns the same task icon for every row, whatever its status.
		/// </summary>
		protected override Image GetIcon(TaskListView listView) {
			return ControlIconList.ImageList.Images[ControlIconList.Task];
		}

		protected override TaskListViewModel CreateListViewModel(ListResponse<TaskListView> listViews) {
			return new TaskListViewModel(listViews);
		}

		#endregion
		
		#region CtrlEntityListViewBase Member
		/// <summary>
		/// True when any assignee's user id equals the logged-in user id, so a task with several
		/// assignees counts when the user is one of them.
		/// </summary>
		protected override bool IsAssignedToMe(TaskListView listView) {
			return listView.Assignees.Any(ee => ee.User.Id == Global.Global.LoginUserId);
		}

		/// <summary>
		/// A null row does nothing. Otherwise the generic edit action for the task menu runs with
		/// the row's Id.
		/// </summary>
		protected override void Edit(TaskListView listView) {
			if (listView == null) return;

			Framework.Actions.PerformAction(Default.ActionType.Edit.DescriptiveName, Default.MenuType.Task.DescriptiveName, this, new IdEventArgs(((EntityListView)listView).Id));
		}

		#region CtrlEntityListViewBase

		/// <summary>
		/// Sets command availability from the selection count. With no selection, assign, complete
		/// and new item are disabled. With one selected row, all three follow write permission on
		/// the focused row. With several rows, assign and new item are disabled because they act on
		/// the focused row only, and complete follows write permission on the selected items.
		/// EndUpdate sits in finally so the early returns still close the batch.
		/// </summary>
		protected override void SetButtons() {
			base.SetButtons();
			
			m_barManager.BeginUpdate();
			// Cleared on every refresh so the create commands never reuse entities loaded for a
			// previously focused task.
			m_lstOtherSharedCalendars = null;
			try {
				if(m_grvMain.SelectedRowsCount == 0) {
					m_mnuAssign.Enabled = 
						m_mnuMarkCompleted.Enabled = 
						m_mnuNewItem.Enabled = false;
					return;
				}
				else if(m_grvMain.SelectedRowsCount == 1) {
					var lstView = GetRow(m_grvMain.FocusedRowHandle);
					var blnAllowWrite = lstView != null && 
						PermissionDB.IsAuthorized(lstView, AccessRight.Write);
					
					m_mnuAssign.Enabled = 
						m_mnuMarkCompleted.Enabled = 
						m_mnuNewItem.Enabled = blnAllowWrite;
					return;
				}
				else {
					var lstItems = GetSelectedItems();
					bool blnAllowWrite = lstItems.Count > 0 && 
						PermissionDB.IsAuthorized(lstItems, AccessRight.Write);
					
					m_mnuAssign.Enabled = 
						m_mnuNewItem.Enabled = false;
					m_mnuMarkCompleted.Enabled = blnAllowWrite;
				}
			}
			finally {
				m_barManager.EndUpdate();
			}
		}

		

		#region CtrlTaskBasePanelBase

		/// <summary>
		/// Stores the new check state, saves the filter settings, and reloads so that IsVisible is
		/// applied again.
		/// </summary>
		private void m_mnuShowCompleted_ItemClick(object sender, ItemClickEventArgs e) {
			BarCheckItem item = e.Item as BarCheckItem;
			if(item == null) return;

			this.ShowCompleted = item.Checked;
			SaveFilterConfig();
			RefreshData();
		}

		private void m_mnuItem_ItemClick(object sender, ItemClickEventArgs e) {
			// The wait cursor is restored in finally even when a command throws.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				if (e.Item == m_mnuAssign)
				{
					AssignTask();
				}
				else if (e.Item == m_mnuMarkCompleted)
				{
					TaskMarkAsCompleted();
				}
				else if (e.Item == m_mnuNewNote)
				{
					NewNote();
				}
				else if (e.Item == m_mnuNewOpportunity)
				{
					NewOpp();
					
				}
				else if (e.Item == m_mnuNewAppointment) {
					NewAppt();
				}
				
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}
		/// <summary>
		/// The shared-calendar submenu passes the owner id taken from its item Tag; the plain New
		/// Appointment item passes the parameter default.
		/// </summary>
		private void NewAppt(Guid sharedCalendarOwnerId = default(Guid))
		{
			var row = GetRow(m_grvMain.FocusedRowHandle);
			if(row == null) return;
			
			// Loaded at most once between SetButtons refreshes and reused by the note and
			// opportunity commands.
			if(m_lstOtherSharedCalendars == null) {
				m_lstOtherSharedCalendars = EntityDB.LoadAllRelatedEntities(row.Id);
			}
			
			TaskEditor.CreateItem(row, LinkedItemType.Calendar, m_lstOtherSharedCalendars, sharedCalendarOwnerId);
		}
		
		/// <summary>
		/// Asks the Calendar module for calendars shared by other users and adds one submenu button
		/// per owner. Each button is captioned by the owner's ToString and keeps the owner Id in
		/// Tag. When there is no calendar module, nothing is added and InitializeControls hides the
		/// submenu.
		/// </summary>
		void CreateShareCalendarsMenuItem()
		{
			Framework.IModule calendarModule = ModuleInfoCollection.InstanceOf()["Calendar"].PrimaryModule;
    		if (calendarModule == null) return;
			
			var otherSharedCalendars = ((ListSharedCalendarsArgs)calendarModule.PerformAction("ListCalendarSharedByOthers", this, null)).SharedCalendarOwners;
			
			foreach (UserShort sharedCalendar in otherSharedCalendars)
			{
				BarButtonItem menuItem = new BarButtonItem
				{
					Caption = sharedCalendar.ToString(),
					ImageIndex = ControlIconList.User,
					Tag = sharedCalendar.Id
				};
				menuItem.ItemClick += OnAppointmentInSharedCalendar_ItemClick;
				m_mnuAppointmentInSharedCalendar.ItemLinks.Add(menuItem);
			}
		}

		void OnAppointmentInSharedCalendar_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Tag holds the Guid stored in CreateShareCalendarsMenuItem and is unboxed here.
			Guid sharedCalendarOwnerId = (Guid)(e.Item.Tag);
			NewAppt(sharedCalendarOwnerId);

		}
		/// <summary>
		/// Creates a note linked to the focused task. The related-entity cache is filled the same
		/// way as for appointments.
		/// </summary>
		private void NewNote()
		{
			var row =GetRow(m_grvMain.FocusedRowHandle);
			if (row == null) return;
			if(m_lstOtherSharedCalendars == null) {
				m_lstOtherSharedCalendars = EntityDB.LoadAllRelatedEntities(row.Id);
			}
			
			TaskEditor.CreateItem(row, LinkedItemType.Note, m_lstOtherSharedCalendars, default(Guid));
		}
        
        /// <summary>
        /// Creates an opportunity linked to the focused task, reusing or loading the related-entity
        /// cache.
        /// </summary>
        private void NewOpp()
		{
			var row = GetRow(m_grvMain.FocusedRowHandle);
			if(row == null) return;
			if(m_lstOtherSharedCalendars == null) {
				m_lstOtherSharedCalendars = EntityDB.LoadAllRelatedEntities(row.Id);
			}
			
			TaskEditor.CreateItem(row, LinkedItemType.Opportunity, m_lstOtherSharedCalendars, default(Guid));
		}

		/// <summary>
		/// Only the task's owner may reassign it; anyone else gets an information message. The
		/// candidates are the current assignees plus all enabled users, so an assignee whose
		/// account is disabled still appears. Union drops entries that are equal under UserView
		/// equality, and the current assignee ids are passed to the dialog. On OK, the assignee
		/// list is replaced wholesale with the dialog's selection and saved. Cancel changes
		/// nothing.
		/// </summary>
		private void AssignTask()
        {
			var row = GetRow(m_grvMain.FocusedRowHandle);
			
			if(row == null) return;
			
			if(row.OwnerId!=Global.Global.LoginUserId)
			{
				PELDEBEXMessageBox.Show(Language.LanguageService.GetString("CTRL_TASK_ASSIGNPERMISION"),
				                   Language.LanguageService.GetString("TASK_ASSIGN"),
				                   MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			var allGroups = PropertyGlobal.UserGroups;
			var userViews = UserDB.ReadAll()
				.Where(x => x.IsEnabled)
				.Select(x => new UserView() { Id = x.Id, Name = x.Name })
				.ToList();
			var userView = row.Assignees.Select(t=>new UserView() { Id = t.User.Id, Name = t.User.Name }).Union(userViews).ToList();
			var assigneeIds = new HashSet<Guid>(row.Assignees.Select(e => e.User.Id));
			using (var frmChooseUser = new FrmChooseUser(userView,allGroups,assigneeIds))
			{
				if(frmChooseUser.ShowDialog(Global.Global.FrmMain) == DialogResult.OK)
				{
					// Loads the full Task by Id because Update takes a Task, not the list view
					// row.
					Task task = EntityDB.Get(row.Id);
                    // clear
					task.Assignees.Clear();
					foreach(var user in frmChooseUser.GetSelectedUsers())
					{
						task.Assignees.Add(new TaskAssignee(){ User=new UserView(){Id=user.Id,Name=user.Name}});
					}
                    // save
					EntityDB.Update(task);
				}
			}
        }

        #endregion


        #endregion
		#endregion

		#region Multi-language
		/// <summary>
		/// Re-reads column captions from the task field configuration and menu captions from the
		/// language service whenever the language changes.
		/// </summary>
		protected override void OnLanguageChanged() {
			base.OnLanguageChanged();
            
			m_colSubject.Caption = TaskFieldsConfig.InstanceOf().NameField.ToString();
			m_colStartDate.Caption = TaskFieldsConfig.InstanceOf().StartDateField.ToString();
			m_colDueDate.Caption = TaskFieldsConfig.InstanceOf().EndDateField.ToString();
			m_colPercentComplete.Caption = TaskFieldsConfig.InstanceOf().CompleteField.ToString();
			m_colPriority.Caption = TaskFieldsConfig.InstanceOf().PriorityField.ToString();
			m_colStatus.Caption = TaskFieldsConfig.InstanceOf().StatusField.ToString();
			m_colType.Caption = TaskFieldsConfig.InstanceOf().TypeField.ToString();
			m_colAssignedTo.Caption = TaskFieldsConfig.InstanceOf().AssignToField.ToString();
			
			
			m_mnuShowCompleted.Caption = LanguageService.GetString("CTRL_TASK_SHOWCOMPTASK");
			m_mnuMarkCompleted.Caption = LanguageService.GetString("CTRL_TASK_COMPLETE");
		    m_mnuMarkCompleted.Hint = LanguageService.GetString("CTRL_TASK_COMPLETECOMP");
            
		    m_colCustomField1.Caption = TaskFieldsConfig.InstanceOf().CustomField1Field.ToString();
		    m_colCustomField2.Caption = TaskFieldsConfig.InstanceOf().CustomField2Field.ToString();
		    m_colCustomField3.Caption = TaskFieldsConfig.InstanceOf().CustomField3Field.ToString();

		    m_mnuNewItem.Caption = LanguageService.GetString("CTRL_TASK_NEW") + "MENU_OBJECT_ENTITY";
			m_mnuNewNote.Caption = ItemName.Note;
			m_mnuNewOpportunity.Caption = ItemName.Opportunity;
			m_mnuNewAppointment.Caption = LanguageService.GetString("CTRL_TASK_APPOINT");
			m_mnuAppointmentInSharedCalendar.Caption = 
				String.Format(LanguageService.GetString("CTRL_TASK_CALENDAR_ADD"),LanguageService.GetString("CTRL_TASK_APPOINT"));
		  

		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposes the designer component container before the base releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent
		/// <summary>
		/// Creates the task columns, editors and menu items and registers the menu items with the
		/// bar manager. The task columns are added to the grid view, which sorts by start date
		/// descending. Priority, Completed, Assigned To and the three custom columns never get
		/// Visible set here, so they are not shown initially.
		/// </summary>
		private void InitializeComponent()
		{
		    this.m_colType = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_repPriority = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		    this.m_colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_repStatus = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		    this.m_colStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colPercentComplete = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_repProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
		    this.m_colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_mnuShowCompleted = new DevExpress.XtraBars.BarCheckItem();
		    this.m_mnuMarkCompleted = new DevExpress.XtraBars.BarButtonItem();
		    this.m_colCustomField1 = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colCustomField2 = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_colCustomField3 = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.m_mnuNewItem = new DevExpress.XtraBars.BarSubItem();
		    this.m_mnuNewNote = new DevExpress.XtraBars.BarButtonItem();
		    this.m_mnuNewOpportunity = new DevExpress.XtraBars.BarButtonItem();
		    this.m_mnuNewAppointment = new DevExpress.XtraBars.BarButtonItem();
		    this.m_mnuAppointmentInSharedCalendar = new DevExpress.XtraBars.BarSubItem();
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
		    ((System.ComponentModel.ISupportInitialize)(this.m_repPriority)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_repProgress)).BeginInit();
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
		            this.m_repPictureEdit,
		            this.m_repProgress,
		            this.m_repStatus,
		            this.m_repPriority});
		    this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
		    // 
		    // m_barMain
		    // 
		    this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
		            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMarkCompleted)});
		    this.m_barMain.OptionsBar.AllowQuickCustomization = false;
		    this.m_barMain.OptionsBar.DisableClose = true;
		    this.m_barMain.OptionsBar.DisableCustomization = true;
		    this.m_barMain.OptionsBar.UseWholeRow = true;
		    // 
		    // m_barManager
		    // 
		    this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
		            this.m_mnuShowCompleted,
		            this.m_mnuMarkCompleted,
		            this.m_mnuNewItem,
		            this.m_mnuNewNote,
		            this.m_mnuNewOpportunity,
		            this.m_mnuNewAppointment,
		            this.m_mnuAppointmentInSharedCalendar});
		    this.m_barManager.MaxItemId = 51;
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
		            this.m_colSubject,
		            this.m_colStartDate,
		            this.m_colDueDate,
		            this.m_colPercentComplete,
		            this.m_colPriority,
		            this.m_colStatus,
		            this.m_colType,
		            this.m_colAssignedTo,
		            this.m_colCustomField1,
		            this.m_colCustomField2,
		            this.m_colCustomField3});
		    this.m_grvMain.OptionsBehavior.Editable = false;
		    this.m_grvMain.OptionsBehavior.ReadOnly = true;
		    this.m_grvMain.OptionsLayout.StoreDataSettings = false;
		    this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
		    this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
		    this.m_grvMain.OptionsSelection.MultiSelect = true;
		    this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
		    this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
		    this.m_grvMain.OptionsView.ShowFooter = true;
		    this.m_grvMain.OptionsView.ShowGroupPanel = false;
		    this.m_grvMain.OptionsView.ShowIndicator = false;
		    this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		    this.m_grvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
		            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_colStartDate, DevExpress.Data.ColumnSortOrder.Descending)});
		    // 
		    // m_colType
		    // 
		    this.m_colType.Caption = "Type";
		    this.m_colType.Name = "m_colType";
		    this.m_colType.OptionsColumn.FixedWidth = true;
		    this.m_colType.Visible = true;
		    this.m_colType.VisibleIndex = 5;
		    // 
		    // m_colSubject
		    // 
		    this.m_colSubject.Caption = "Subject";
		    this.m_colSubject.Name = "m_colSubject";
		    this.m_colSubject.OptionsColumn.FixedWidth = true;
		    this.m_colSubject.Visible = true;
		    this.m_colSubject.VisibleIndex = 1;
		    this.m_colSubject.Width = 125;
		    // 
		    // m_colPriority
		    // 
		    this.m_colPriority.Caption = "Priority";
		    this.m_colPriority.ColumnEdit = this.m_repPriority;
		    this.m_colPriority.Name = "m_colPriority";
		    this.m_colPriority.OptionsColumn.FixedWidth = true;
		    this.m_colPriority.Width = 80;
		    // 
		    // m_repPriority
		    // 
		    this.m_repPriority.AutoHeight = false;
		    this.m_repPriority.Name = "m_repPriority";
		    // 
		    // m_colStatus
		    // 
		    this.m_colStatus.Caption = "Status";
		    this.m_colStatus.ColumnEdit = this.m_repStatus;
		    this.m_colStatus.Name = "m_colStatus";
		    this.m_colStatus.OptionsColumn.FixedWidth = true;
		    this.m_colStatus.Visible = true;
		    this.m_colStatus.VisibleIndex = 4;
		    this.m_colStatus.Width = 90;
		    // 
		    // m_repStatus
		    // 
		    this.m_repStatus.AutoHeight = false;
		    this.m_repStatus.Name = "m_repStatus";
		    // 
		    // m_colStartDate
		    // 
		    this.m_colStartDate.Caption = "Start Date";
		    this.m_colStartDate.Name = "m_colStartDate";
		    this.m_colStartDate.OptionsColumn.FixedWidth = true;
		    this.m_colStartDate.Visible = true;
		    this.m_colStartDate.VisibleIndex = 2;
		    this.m_colStartDate.Width = 120;
		    // 
		    // m_colDueDate
		    // 
		    this.m_colDueDate.Caption = "Due Date";
		    this.m_colDueDate.Name = "m_colDueDate";
		    this.m_colDueDate.OptionsColumn.FixedWidth = true;
		    this.m_colDueDate.Visible = true;
		    this.m_colDueDate.VisibleIndex = 3;
		    this.m_colDueDate.Width = 120;
		    // 
		    // m_colPercentComplete
		    // 
		    this.m_colPercentComplete.Caption = "Completed";
		    this.m_colPercentComplete.ColumnEdit = this.m_repProgress;
		    this.m_colPercentComplete.Name = "m_colPercentComplete";
		    this.m_colPercentComplete.OptionsColumn.FixedWidth = true;
		    // 
		    // m_repProgress
		    // 
		    this.m_repProgress.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
		    this.m_repProgress.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
		    this.m_repProgress.LookAndFeel.UseDefaultLookAndFeel = false;
		    this.m_repProgress.Name = "m_repProgress";
		    this.m_repProgress.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
		    this.m_repProgress.ShowTitle = true;
		    this.m_repProgress.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
		    // 
		    // m_colAssignedTo
		    // 
		    this.m_colAssignedTo.Caption = "Assigned To";
		    this.m_colAssignedTo.Name = "m_colAssignedTo";
		    this.m_colAssignedTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
		    this.m_colAssignedTo.OptionsColumn.FixedWidth = true;
		    this.m_colAssignedTo.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
		    this.m_colAssignedTo.Width = 160;
		    // 
		    // m_mnuShowCompleted
		    // 
		    this.m_mnuShowCompleted.Caption = "Show Completed Task";
		    this.m_mnuShowCompleted.Id = 44;
		    this.m_mnuShowCompleted.Name = "m_mnuShowCompleted";
		    // 
		    // m_mnuMarkCompleted
		    // 
		    this.m_mnuMarkCompleted.Caption = "Complete";
		    this.m_mnuMarkCompleted.Id = 45;
		    this.m_mnuMarkCompleted.Name = "m_mnuMarkCompleted";
		    // 
		    // m_colCustomField1
		    // 
		    this.m_colCustomField1.Caption = "Column 1";
		    this.m_colCustomField1.Name = "m_colCustomField1";
		    // 
		    // m_colCustomField2
		    // 
		    this.m_colCustomField2.Caption = "Column 2";
		    this.m_colCustomField2.Name = "m_colCustomField2";
		    // 
		    // m_colCustomField3
		    // 
		    this.m_colCustomField3.Caption = "Column 3";
		    this.m_colCustomField3.Name = "m_colCustomField3";
		    // 
		    // m_mnuNewItem
		    // 
		    this.m_mnuNewItem.Caption = "New Item";
		    this.m_mnuNewItem.Id = 46;
		    this.m_mnuNewItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
		            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewNote),
		            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewOpportunity),
		            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewAppointment),
		            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAppointmentInSharedCalendar)});
		    this.m_mnuNewItem.Name = "m_mnuNewItem";
		    this.m_mnuNewItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
		    // 
		    // m_mnuNewNote
		    // 
		    this.m_mnuNewNote.Caption = "Note";
		    this.m_mnuNewNote.Id = 47;
		    this.m_mnuNewNote.Name = "m_mnuNewNote";
		    // 
		    // m_mnuNewOpportunity
		    // 
		    this.m_mnuNewOpportunity.Caption = "Opportunity";
		    this.m_mnuNewOpportunity.Id = 48;
		    this.m_mnuNewOpportunity.Name = "m_mnuNewOpportunity";
		    // 
		    // m_mnuNewAppointment
		    // 
		    this.m_mnuNewAppointment.Caption = "New Appointment";
		    this.m_mnuNewAppointment.Id = 49;
		    this.m_mnuNewAppointment.Name = "m_mnuNewAppointment";
		    // 
		    // m_mnuAppointmentInSharedCalendar
		    // 
		    this.m_mnuAppointmentInSharedCalendar.Caption = "Add Appointment to Shared Calendar of";
		    this.m_mnuAppointmentInSharedCalendar.Id = 50;
		    this.m_mnuAppointmentInSharedCalendar.Name = "m_mnuAppointmentInSharedCalendar";
		    // 
		    // CtrlTaskBasePanel
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.Name = "CtrlTaskBasePanel";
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
		    ((System.ComponentModel.ISupportInitialize)(this.m_repPriority)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_repProgress)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
