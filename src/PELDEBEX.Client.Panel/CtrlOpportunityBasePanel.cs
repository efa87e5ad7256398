/*
 * Shows opportunities in a grid and lets the user act on the focused or selected rows. IsVisible
 * filters rows by the show option (opportunities, sales or both) and by the lost flag; both values
 * come from menu check items that save the filter config and refresh.
 * CustomColumnDisplayTextHandler formats dates, assignee lists and per-row currency amounts. The
 * Assigned To popup list and GridViewCustomRowFilterHandler work as a pair to filter rows by
 * assignee name. Menu clicks go through MenuItemClickHandler to helpers that create linked items
 * through OpportunityEditor.CreateItem. Those helpers share the m_lEntity cache, which SetButtons
 * clears each time it runs.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Library.WindowsAPI;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Permission;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;

namespace PELDEBEX.Client.Panel
{
	public class CtrlOpportunityBasePanel : CtrlOpportunityBasePanelBase
	{
		// cached...
		private IList<PELDEBEX.ServerCluster.Object.Entity> m_lEntity = null;

		private System.ComponentModel.IContainer components;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colType;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colName;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colCurrency;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colStage;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colCloseDate;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colSalesAmount;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colAssignedTo;
		private BarButtonItem m_mnuNewNote;
		private BarButtonItem m_mnuNewTask;
		private BarButtonItem m_mnuNewAppointment;
		private BarButtonItem m_mnuNewEstimate;
		private BarButtonItem m_mnuNewInvoice;
		protected BarSubItem m_mnuNewItem;
		protected BarSubItem m_mnuOpportunityShowBoth;
		protected BarCheckItem m_mnuShowOpportunity;
		protected BarCheckItem m_mnuShowSales;
		protected BarCheckItem m_mnuShowBoth;
		protected BarCheckItem m_mnuShowLost;
		protected BarButtonItem m_mnuNewBulkEmail;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom1;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom2;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom3;
		private DevExpress.XtraGrid.Columns.GridColumn m_colProbability;
		/// <summary>
		/// Editor assigned to m_colProbability in InitializeComponent, so probability values are
		/// drawn as solid progress bars with their title shown.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar;
		/// <summary>
		/// Submenu that holds one button per shared calendar owner, added at runtime by
		/// AddRemoteCalendarUsers rather than by the designer.
		/// </summary>
		private BarSubItem m_mnuNewAppointment1;
		/// <summary>
		/// Clicking this item runs NewTaskFromTemplate, and OnLanguageChanged captions it as a task
		/// from template.
		/// </summary>
		private BarButtonItem m_mnuAppointmentRemote;
		private DevExpress.XtraGrid.Columns.GridColumn m_colFollowUpDate;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom4;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom5;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom6;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom7;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCustom8;

		/// <summary>
		/// Show lost opportunities
		/// </summary>
		protected virtual bool ShowLost { get; set; }


		#region Constructors

		protected CtrlOpportunityBasePanel()
		{
			// This call is required by the Windows Forms Designer.
			InitializeComponent();

			// These three calls must follow InitializeComponent, because the columns and menu
			// items they touch are null until it runs. SetIcons reads the virtual ShowLost
			// property, so in a derived class the override is called before the derived
			// constructor body has run.
			SetIcons();
			SetFieldNames();
			SetEventHandlers();
		}

		#endregion Constructors

		#region Initials
		private void SetIcons()
		{
			// Layout is suspended while images, check states and visibility change, then resumed
			// and performed once at the end.
			this.SuspendLayout();

			m_colIcon.Image = ControlIconList.ImageList.Images[ControlIconList.Opportunity];
			m_mnuNewItem.ImageIndex = ControlIconList.NewItems;
			m_mnuNewTask.ImageIndex = ControlIconList.Task;
			m_mnuAppointmentRemote.ImageIndex = ControlIconList.Task;
			m_mnuNewAppointment.ImageIndex = ControlIconList.Calendar;
			m_mnuNewAppointment1.ImageIndex = ControlIconList.Calendar;
			m_mnuNewNote.ImageIndex = ControlIconList.Note;
			m_mnuNewEstimate.ImageIndex = ControlIconList.Estimate;
			m_mnuNewInvoice.ImageIndex = ControlIconList.Invoice;

			m_mnuShowOpportunity.ImageIndex = ControlIconList.Opportunity;
			m_mnuShowSales.ImageIndex = ControlIconList.Sales;
			m_mnuShowBoth.ImageIndex = ControlIconList.OpportunityBoth;

			m_mnuNewBulkEmail.ImageIndex = ControlIconList.BulkEmail;

			// The check items start from the stored filter flags, so the menus match the filter
			// that IsVisible and the base class apply.
			m_mnuCreatedByMe.Checked = CreatedByMe;
			m_mnuAssignedToMe.Checked = AssignedToMe;
			m_mnuSharedToMe.Checked = SharedWithMe;
			m_mnuShowLost.Checked = ShowLost;

			// Only visibility changes here: the click handlers that SetEventHandlers attaches to
			// these two items stay in place.
			if (!Global.Global.IsEnabled(ClientFeatureType.Estimate))
			{
				m_mnuNewEstimate.Visibility = BarItemVisibility.Never;
				m_mnuNewInvoice.Visibility = BarItemVisibility.Never;
			}

			// This must run before the check below, which counts the links this call adds to
			// m_mnuNewAppointment1.
			AddRemoteCalendarUsers();

			if (Global.Global.IsEnabled(ClientFeatureType.Calendar))
			{
				// The remote-appointment submenu needs Control rights on the user's own
				// appointments. Even then it is hidden when AddRemoteCalendarUsers added no shared
				// calendars, so an empty submenu never appears.
				m_mnuNewAppointment1.Visibility = PermissionDB.IsAuthorized(new OwnerItem(ItemType.Appointment, Global.Global.LoginUserId), AccessRight.Control)
															  ? BarItemVisibility.Always
															  : BarItemVisibility.Never;

				if (m_mnuNewAppointment1.ItemLinks.Count == 0)
				{
					m_mnuNewAppointment1.Visibility = BarItemVisibility.Never;
				}
			}
			else
			{
				// With the calendar feature off, the submenu stays hidden even if shared calendars
				// were added to it.
				m_mnuNewAppointment1.Visibility = BarItemVisibility.Never;
			}

			this.ResumeLayout();
			this.PerformLayout();
		}

		/// <summary>
		/// Each column is bound to the property whose name matches the enum member's name, because
		/// an enum's ToString returns that name. GridViewCustomRowFilterHandler and
		/// GridViewFilterPopupListBoxHandler read m_colAssignedTo.FieldName, so that name must
		/// match the list view property.
		/// </summary>
		private void SetFieldNames()
		{
			m_colName.FieldName = OpportunityField.Name.ToString();
			m_colCloseDate.FieldName = OpportunityField.CloseDate.ToString();
			m_colFollowUpDate.FieldName = OpportunityField.FollowUpDate.ToString();
			m_colSalesAmount.FieldName = OpportunityField.SalesAmount.ToString();
			m_colType.FieldName = OpportunityField.Type.ToString();
			m_colStage.FieldName = OpportunityField.Stage.ToString();
			m_colCurrency.FieldName = OpportunityField.Currency.ToString();
			m_colAssignedTo.FieldName = OpportunityField.AssignedTo.ToString();
			m_colProbability.FieldName = OpportunityField.Probability.ToString();

			m_colCustom1.FieldName = OpportunityField.Custom1.ToString();
			m_colCustom2.FieldName = OpportunityField.Custom2.ToString();
			m_colCustom3.FieldName = OpportunityField.Custom3.ToString();
			m_colCustom4.FieldName = OpportunityField.Custom4.ToString();
			m_colCustom5.FieldName = OpportunityField.Custom5.ToString();
			m_colCustom6.FieldName = OpportunityField.Custom6.ToString();
			m_colCustom7.FieldName = OpportunityField.Custom7.ToString();
			m_colCustom8.FieldName = OpportunityField.Custom8.ToString();
		}

		private void SetEventHandlers()
		{
			m_grvMain.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(CustomColumnDisplayTextHandler);
			m_colAssignedTo.OptionsFilter.AllowFilter = true;
			// Any column filter change on the view refreshes its data, so
			// GridViewCustomRowFilterHandler runs again for every row.
			m_colAssignedTo.View.ColumnFilterChanged += new EventHandler(AssignedToFilterChangedHandler);
			m_bdsListView.ListChanged += new ListChangedEventHandler(ListChangedHandler);

			// The popup list offers assignee names, and the custom row filter matches rows against
			// the name the user picked. Changing one of them means changing the other as well.
			m_grvMain.ShowFilterPopupListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventHandler(GridViewFilterPopupListBoxHandler);
			m_grvMain.CustomRowFilter += new RowFilterEventHandler(GridViewCustomRowFilterHandler);


			// The assign item and the new-item buttons share one dispatcher. The show options and
			// the lost option have their own handlers, because those handlers also save the filter
			// and refresh.
			m_mnuAssign.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuNewNote.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuNewTask.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuNewAppointment.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuNewEstimate.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuNewInvoice.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
			m_mnuShowOpportunity.ItemClick += new ItemClickEventHandler(OpportunityShowOptions_Changed);
			m_mnuShowSales.ItemClick += new ItemClickEventHandler(OpportunityShowOptions_Changed);
			m_mnuShowBoth.ItemClick += new ItemClickEventHandler(OpportunityShowOptions_Changed);
			m_mnuShowLost.ItemClick += new ItemClickEventHandler(ShowLostMenuItemClickHandler);
			m_mnuNewBulkEmail.ItemClick += new ItemClickEventHandler(NewBulkEmail_Click);
			m_mnuAppointmentRemote.ItemClick += new ItemClickEventHandler(MenuItemClickHandler);
		}

		/// <summary>
		/// Sets the footer sum's format from the first row's currency only, so every row is
		/// totalled under that one symbol. For example, a first row whose symbol is "€" gives
		/// "€{0:n}", which replaces the designer's "Total Amount: {0:n}". An empty list, or a
		/// column with no summary, keeps the previous format.
		/// </summary>
		private void ListChangedHandler(object sender, ListChangedEventArgs e)
		{
			if (m_bdsListView.List.Count > 0)
			{
				if ((m_bdsListView.List[0] as OpportunityListView) is OpportunityListView oppListView && m_colSalesAmount.Summary.Count > 0)
				{
					// The format string is built by concatenation, so a null Currency or null
					// Symbol leaves just the number and the total loses its symbol.
					m_colSalesAmount.Summary[0].DisplayFormat = oppListView.Currency?.Symbol + "{0:n}";
				}
			}
		}

		#endregion Initials

		#region IDragEntity methods
		/// <summary>
		/// Builds a new list on each get, listing the seven item types that may be dropped onto
		/// this panel.
		/// </summary>
		protected override IList<ItemType> AllowedDropTypes
		{
			get
			{
				return new List<ItemType>() { ItemType.Appointment, ItemType.Contact, ItemType.Document, ItemType.Company, ItemType.Task, ItemType.Note, ItemType.Email };
			}
		}
		#endregion


		protected virtual OpportunityShowOptions OpportunityShowOptions { get; set; }

		#region CtrlBusinessPanelBase implementation
		/// <summary>
		/// The server's opportunity store. Edit, PickUser, the linked-item helpers and
		/// NewBulkEmail_Click all read from it, and PickUser also writes through it.
		/// </summary>
		protected override IEntityDB<Opportunity, OpportunityListView> EntityDB
		{
			get
			{
				return ServerProvider.Server.OpportunityDB;
			}
		}

		protected override string EntityName
		{
			get
			{
				return ItemName.Opportunity;
			}
		}

		protected override string EntityNamePlural
		{
			get
			{
				return ItemName.OpportunityPlural;
			}
		}

		protected override ItemType CurrentItemType
		{
			get
			{
				return ItemType.Opportunity;
			}
		}

		/// <summary>
		/// A row must pass the base check, then the show option, then the lost rule. OPPONLY keeps
		/// stages that are not completed-won, SALESONLY keeps only completed-won stages, and ALL
		/// keeps every stage. Any other option value lets no row through. Completed-lost rows are
		/// hidden unless ShowLost is set, even under ALL.
		/// </summary>
		protected override bool IsVisible(OpportunityListView listView)
		{
			return base.IsVisible(listView)
				&& ((OpportunityShowOptions == OpportunityShowOptions.ALL)
					|| ((OpportunityShowOptions == OpportunityShowOptions.OPPONLY) && (!listView.Stage.IsCompletedWon))
					|| ((OpportunityShowOptions == OpportunityShowOptions.SALESONLY) && listView.Stage.IsCompletedWon))
				&& (ShowLost || !listView.Stage.IsCompletedLost);
		}

		/// <summary>
		/// True when any assignee's user Id equals the logged-in user's Id. An empty Assignees list
		/// gives false.
		/// </summary>
		protected override bool IsAssignedToMe(OpportunityListView listView)
		{
			return listView.Assignees.Any(ee => ee.User.Id == Global.Global.LoginUserId);
		}

		/// <summary>
		/// Completed-won rows get the sales icon. All other rows, and a null row, get the
		/// opportunity icon.
		/// </summary>
		protected override Image GetIcon(OpportunityListView listView)
		{
			if ((listView != null) && listView.Stage.IsCompletedWon)
			{
				return ControlIconList.ImageList.Images[ControlIconList.Sales];
			}
			else
			{
				return ControlIconList.ImageList.Images[ControlIconList.Opportunity];
			}
		}

		protected override OpportunityListViewModel CreateListViewModel(ListResponse<OpportunityListView> listViews)
		{
			return new OpportunityListViewModel(listViews);
		}

		/// <summary>
		/// The base buttons are set first. The finally block ends the bar update even on the early
		/// return when no row is selected. With one selected row, assigning and creating items need
		/// Change rights on the focused row. With several, those two items are disabled and only
		/// bulk email stays enabled.
		/// </summary>
		protected override void SetButtons()
		{
			base.SetButtons();
			m_barManager.BeginUpdate();
			m_lEntity = null;
			try
			{
				if (m_grvMain.SelectedRowsCount == 0)
				{
					m_mnuAssign.Enabled = m_mnuNewItem.Enabled = false;
					m_mnuNewBulkEmail.Enabled = false;
					return;
				}
				else if (m_grvMain.SelectedRowsCount == 1)
				{
					// GetRow may give null for the focused handle, and then isAuthorized is false
					// and both items are disabled.
					var iod = GetRow(m_grvMain.FocusedRowHandle);

					var isAuthorized = iod != null
						&& PermissionDB.IsAuthorized(iod, AccessRight.Change);

					m_mnuAssign.Enabled = m_mnuNewItem.Enabled = isAuthorized;
						m_mnuNewBulkEmail.Enabled = true;
				}
				else
				{
					m_mnuAssign.Enabled = false;
					m_mnuNewItem.Enabled = false;
						m_mnuNewBulkEmail.Enabled = true;
				}
			}
			finally
			{
				m_barManager.EndUpdate();
			}
		}
		#endregion

		private void ShowLostMenuItemClickHandler(object sender, ItemClickEventArgs e)
		{
			var item = e.Item as BarCheckItem;
			if (item == null)
			{
				return;
			}

			// The filter is saved before the refresh, so IsVisible reruns with the new flag and
			// the choice is kept.
			ShowLost = item.Checked;
			SaveFilterConfig();
			RefreshData();
		}

		/// <summary>
		/// Steps run in this order: set the option, save it, re-check the menu items and copy the
		/// checked item's caption and icon to the parent submenu, then refresh the rows. Any other
		/// check item still saves and refreshes, with the option left as it was.
		/// </summary>
		private void OpportunityShowOptions_Changed(object sender, ItemClickEventArgs e)
		{
			if ((e.Item as BarCheckItem) is BarCheckItem item)
			{
				if (item == m_mnuShowOpportunity)
				{
					OpportunityShowOptions = OpportunityShowOptions.OPPONLY;
				}
				else if (item == m_mnuShowSales)
				{
					OpportunityShowOptions = OpportunityShowOptions.SALESONLY;
				}
				else if (item == m_mnuShowBoth)
				{
					OpportunityShowOptions = OpportunityShowOptions.ALL;
				}

				SaveFilterConfig();
				SetMenuShowOpportunity();
				RefreshData();
			}
		}

		#region Biz methods
		/// <summary>
		/// Opens the editor through a named action, keyed by the opportunity item type string and
		/// carrying the row's Id. A null row does nothing.
		/// </summary>
		protected override void Edit(OpportunityListView listView)
		{
			if (listView == null)
			{
				return;
			}

			Actions.PerformAction("ShowEditorForm", ItemType.Opportunity.ToString(), this, new PELDEBEX.Client.Framework.Default.EventArgs.IdEventArgs(listView.Id));
		}

		/// <summary>
		/// The previous cursor is restored in finally, so a helper that throws does not leave the
		/// wait cursor showing. Items not listed here do nothing.
		/// </summary>
		private void MenuItemClickHandler(object sender, ItemClickEventArgs e)
		{
			var prevCur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (e.Item == m_mnuNewNote)
				{
					NewNote();
				}
				else if (e.Item == m_mnuNewTask)
				{
					NewTask();
				}
				else if (e.Item == m_mnuAppointmentRemote)
				{
					NewTaskFromTemplate();
				}
				else if (e.Item == m_mnuNewAppointment)
				{
					NewAppointment();
				}
				else if (e.Item == m_mnuNewEstimate)
				{
					NewEstimate();
				}
				else if (e.Item == m_mnuNewInvoice)
				{
					NewInovice();
				}
				else if (e.Item == m_mnuAssign)
				{
					PickUser();
				}
			}
			finally
			{
				Cursor.Current = prevCur;
			}
		}

		/// <summary>
		/// Only the owner may reassign. Other users get an information message. The candidate list
		/// puts current assignees first and then adds enabled users, with Union dropping duplicates
		/// by UserView equality, so a disabled user who is still assigned can stay selected. On OK
		/// the stored opportunity is reloaded, its assignee list is replaced wholesale, and it is
		/// saved. Cancel changes nothing.
		/// </summary>
		private void PickUser()
		{
			var opp = GetRow(m_grvMain.FocusedRowHandle);
			if (opp == null)
			{
				return;
			}

			if (opp.OwnerId != Global.Global.LoginUserId)
			{
				PELDEBEXMessageBox.Show(LanguageService.GetString("OPPORTUNITYNOASSIGNMENT"),
								   LanguageService.GetString("FORMNAME"),
								   MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			IList<UserGroup> allUsers = PropertyGlobal.UserGroups;
			IEnumerable<UserView> eUsers = UserDB.ReadAll()
										.Where(x => x.IsEnabled)
										.Select(x => new UserView { Id = x.Id, Name = x.Name });

			var lUsers = opp.Assignees.Select(x => new UserView { Id = x.User.Id, Name = x.User.Name }).Union(eUsers).ToList();
			ISet<Guid> selectedUserIds = new HashSet<Guid>(opp.Assignees.Select(e => e.User.Id));

			using (var frmChooseUser = new FrmChooseUser(lUsers, allUsers, selectedUserIds))
			{
				if (frmChooseUser.ShowDialog(Global.Global.FrmMain) == DialogResult.OK)
				{
					// The full entity is fetched by Id instead of editing the grid's list view,
					// and that fetched entity is the object passed to Update.
					var dOpp = EntityDB.Get(opp.Id);
					dOpp.Assignees.Clear();
					foreach (var user in frmChooseUser.GetSelectedUsers())
					{
						dOpp.Assignees.Add(new PELDEBEX.ServerCluster.Module.OpportunityAssignee() { User = new UserView() { Id = user.Id, Name = user.Name } });
					}
					EntityDB.Update(dOpp);
				}
			}
		}

		/// <summary>
		/// Fills the shared cache if it is empty. The check passes when any related entity is a
		/// company. Otherwise it needs exactly one contact: with zero or two contacts and no
		/// company it shows a message and returns false, while one company with three contacts
		/// passes.
		/// </summary>
		private bool ValidateEntityType(OpportunityListView listView, string itemType)
		{
			if (m_lEntity == null)
			{
				m_lEntity = EntityDB.LoadAllRelatedEntities(listView.Id);
			}

			if (m_lEntity.All(e => e.EntityType != EntityType.Company))
			{
				if (m_lEntity.Count(e => e.EntityType == EntityType.Contact) != 1)
				{
					PELDEBEXMessageBox.Show(LanguageService.GetString("NEEDACONTACT", itemType), LanguageService.GetString("FORMNAME", itemType),
									   MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The validation comes first because it is the call that fills m_lEntity, which CreateItem
		/// then receives.
		/// </summary>
		private void NewInovice()
		{
			var listView = GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
			{
				return;
			}

			if (ValidateEntityType(listView, ItemName.Invoice))
			{
				OpportunityEditor.CreateItem(listView, LinkedItemType.Invoice, m_lEntity, default(Guid));
			}
		}

		private void NewEstimate()
		{
			var listView = GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
			{
				return;
			}

			if (ValidateEntityType(listView, ItemName.Estimate))
			{
				OpportunityEditor.CreateItem(listView, LinkedItemType.Estimate, m_lEntity, default(Guid));
			}
		}

		/// <summary>
		/// The menu's own appointment item calls this with no argument and keeps the default id.
		/// The shared-calendar buttons pass the calendar owner's Id on to CreateItem.
		/// </summary>
		private void NewAppointment(Guid remoteUserId = default(Guid))
		{
			var listView = GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
			{
				return;
			}
			
			if (m_lEntity == null)
			{
				m_lEntity = EntityDB.LoadAllRelatedEntities(listView.Id);
			}

			OpportunityEditor.CreateItem(listView, LinkedItemType.Appointment, m_lEntity, remoteUserId);
		}
		
		private void AddRemoteCalendarUsers()
		{
			// Every shared calendar owner becomes a menu button, with the owner's Id stored in
			// Tag. NewRemoteCalendarAppointment_Click unboxes that Tag as a Guid.
			IModule folderModule = ModuleInfoCollection.InstanceOf()[CreateFolderArgs.MODULENAME].PrimaryModule;
			// With no folder module, no buttons are added, so SetIcons later hides the empty
			// submenu.
			if (folderModule != null)
			{
				foreach (UserShort sharedCalendar in ((ListSharedCalendarsArgs)folderModule.PerformAction(ListSharedCalendarsArgs.ACTIONNAME, this, null)).SharedCalendarOwners)
				{
					var btnMenu = new BarButtonItem
					{
						Caption = sharedCalendar.ToString(),
						ImageIndex = ControlIconList.User,
						Tag = sharedCalendar.Id
					};
					btnMenu.ItemClick += new ItemClickEventHandler(NewRemoteCalendarAppointment_Click);
					m_mnuNewAppointment1.ItemLinks.Add(btnMenu);
				}
			}
		}

		void NewRemoteCalendarAppointment_Click(object sender, ItemClickEventArgs e)
		{
			// The unboxing cast depends on AddRemoteCalendarUsers having stored a Guid in Tag.
			Guid id = (Guid)e.Item.Tag;
			NewAppointment(id);
		}

		private void NewTask()
		{
			var listView = GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
			{
				return;
			}

			if (m_lEntity == null)
			{
				m_lEntity = EntityDB.LoadAllRelatedEntities(listView.Id);
			}

			OpportunityEditor.CreateItem(listView, LinkedItemType.Task, m_lEntity, default(Guid));
		}

		/// <summary>
		/// Unlike the other helpers, this one uses the binding source's current item and a fresh
		/// load of related entities, not the cache. The first related entity that CommonDB resolves
		/// starts the task template, and the method returns at once. If none resolve, a warning is
		/// shown.
		/// </summary>
		private void NewTaskFromTemplate()
		{
			var listView = m_bdsListView.Current as OpportunityListView;
			if (listView == null)
			{
				return;
			}

			foreach (var entity in EntityDB.LoadAllRelatedEntities(listView.Id))
			{
				IEntityItem item = CommonDB.GetEntityItem(entity);
				if (item != null)
				{
					ItemAction.TaskTemplate(new List<IEntityItem> { item });
					return;
				}
			}
			string sMessage = LanguageService.GetString("CANNOTALLENTITIES");
			string sTitle = LanguageService.GetString("NOTEDITCONTACT");
			PELDEBEXMessageBox.Show(sMessage, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void NewNote()
		{
			var listView = GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
			{
				return;
			}

			if (m_lEntity == null)
			{
				m_lEntity = EntityDB.LoadAllRelatedEntities(listView.Id);
			}

			OpportunityEditor.CreateItem(listView, LinkedItemType.Note, m_lEntity, default(Guid));
		}

		/// <summary>
		/// The parent submenu copies the caption and icon of whichever option is checked. If none
		/// is checked, it gets an empty caption and image index -1.
		/// </summary>
		private void SetMenuShowOpportunity()
		{
			string sCaption = "";
			int iImage = -1;
			m_mnuShowOpportunity.Checked = (OpportunityShowOptions == OpportunityShowOptions.OPPONLY);
			m_mnuShowSales.Checked = (OpportunityShowOptions == OpportunityShowOptions.SALESONLY);
			m_mnuShowBoth.Checked = (OpportunityShowOptions == OpportunityShowOptions.ALL);
			if (m_mnuShowOpportunity.Checked)
			{
				sCaption = m_mnuShowOpportunity.Caption;
				iImage = m_mnuShowOpportunity.ImageIndex;
			}
			else if (m_mnuShowSales.Checked)
			{
				sCaption = m_mnuShowSales.Caption;
				iImage = m_mnuShowSales.ImageIndex;
			}
			else if (m_mnuShowBoth.Checked)
			{
				sCaption = m_mnuShowBoth.Caption;
				iImage = m_mnuShowBoth.ImageIndex;
			}
			m_mnuOpportunityShowBoth.Caption = sCaption;
			m_mnuOpportunityShowBoth.ImageIndex = iImage;
		}

		#endregion

		#region Event handlers
		private void AssignedToFilterChangedHandler(object sender, EventArgs e)
		{
			// Re-running the data makes the grid call GridViewCustomRowFilterHandler again with
			// the new Assigned To filter.
			m_grvMain.RefreshData();
		}

		/// <summary>
		/// Only a non-empty Assigned To filter is handled here, and filters on other columns are
		/// left to the grid. A row stays visible when any of its assignee names equals the filter
		/// value under invariant comparison. For example, the value "X" keeps a row assigned to "X"
		/// and "Y" and hides a row assigned only to "Y".
		/// </summary>
		private void GridViewCustomRowFilterHandler(object sender, RowFilterEventArgs e)
		{
			foreach (ViewColumnFilterInfo f in m_grvMain.ActiveFilter)
			{
				if (f.Column == m_colAssignedTo && (!f.IsEmpty))
				{
					var sUser = f.Filter.Value?.ToString();

					// A blank value, as from the "(all)" item, leaves the row to normal filtering.
					if (string.IsNullOrWhiteSpace(sUser))
						return;

					// The cell value is cast with "as", so a row whose assignee value is not an
					// IList<OpportunityAssignee> gives null here, and such a row is hidden.
					var assignees = m_grvMain.GetListSourceRowCellValue(e.ListSourceRow, m_colAssignedTo.FieldName) as IList<OpportunityAssignee>;

					if (assignees != null && assignees.Any(m => StringUtils.EqualsInvariant(m.User.Name, sUser)))
					{
						return;
					}

					e.Visible = false;
					e.Handled = true;

					return;
				}
			}
		}

		/// <summary>
		/// Replaces the standard list for the Assigned To column with "(all)" and then each
		/// distinct assignee name found in the view's rows. The HashSet removes names that repeat
		/// across rows.
		/// </summary>
		private void GridViewFilterPopupListBoxHandler(object sender, FilterPopupListBoxEventArgs e)
		{
			if (e.Column == m_colAssignedTo)
			{
				e.ComboBox.Items.Clear();
				HashSet<string> assignees = new HashSet<string>();
				for (int i = 0; i < m_grvMain.RowCount; i++)
				{
					var some = m_grvMain.GetRowCellValue(i, m_colAssignedTo) as IList<OpportunityAssignee>;
					if (some != null)
					{
						foreach (var user in (some))
						{
							assignees.Add(user.User.Name);
						}
					}
				}

				ColumnFilterInfo fi = new ColumnFilterInfo(ColumnFilterType.None, "", m_colAssignedTo.FieldName);
				e.ComboBox.Items.Add(new FilterItem("(all)", fi));

				foreach (string item in assignees)
				{
					// Each name item passes the name as the filter value, and
					// GridViewCustomRowFilterHandler reads that value to do the real match.
					CriteriaOperator op = new ContainsOperator(m_colAssignedTo.FieldName, null);
					fi = new ColumnFilterInfo(
						ColumnFilterType.Value,
						item
						, op
						, item);
					e.ComboBox.Items.Add(new FilterItem(item, fi));
				}
			}
		}

		private void CustomColumnDisplayTextHandler(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Calls with no list source row are left with the grid's default text.
			if (e.ListSourceRowIndex == int.MinValue)
			{
				return;
			}

			if (e.Value == null)
			{
				return;
			}

			if (e.Column == m_colCloseDate)
			{
				// Values earlier than the start of 1900 show as empty. Other values are turned
				// into local time and shown as month, day and year. A value that is not a DateTime
				// gives a null d, the comparison is false, and the text becomes null.
				DateTime? d = e.Value as DateTime?;
				DateTime temp = new DateTime(1900, 1, 1);
				e.DisplayText = (d < temp) ? "" : d?.ToLocalTime().ToString("MMM dd yyyy");
			}
			else if (e.Column == m_colFollowUpDate)
			{
				DateTime? d = e.Value as DateTime?;
				DateTime temp = new DateTime(1900, 1, 1);
				e.DisplayText = (d < temp) ? "" : d?.ToLocalTime().ToString("MMM dd yyyy");
			}
			else if (e.Column == m_colAssignedTo)
			{
				// Assignee user names are joined with ", ", in list order.
				var user = e.Value as IList<OpportunityAssignee>;
				if (user != null)
				{
					var sUser = user.Select(x => x.User.Name).ToArray();
					e.DisplayText = string.Join(", ", sUser);
				}
			}
			else if (e.Column == m_colSalesAmount)
			{
				if (e.ListSourceRowIndex != int.MinValue)
				{
					// Each row uses its own currency symbol, unlike the footer sum, which uses
					// only the first row's symbol.
					var currency = m_grvMain.GetListSourceRowCellValue(e.ListSourceRowIndex, CommonField.Currency.ToString()) as PELDEBEX.ServerCluster.Property.Currency;

					// The symbol fills the {0} slot and the amount fills {1} with two decimals,
					// so a symbol such as "$" with a value of 1500 reads "$1,500.00". The
					// column's own "c2" format is overridden here.
					e.DisplayText = string.Format("{0}{1:n2}",
											currency?.Symbol,
											e.Value);
				}
			}
		}
		#endregion

		#region BaseForm override
		/// <summary>
		/// Captions come from the opportunity field configuration and from language strings.
		/// SetMenuShowOpportunity runs last so that the parent submenu copies the checked item's
		/// current caption.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();

			m_colName.Caption = OpportunityFieldsConfig.InstanceOf().NameField.ToString();
			m_colType.Caption = OpportunityFieldsConfig.InstanceOf().TypeField.ToString();
			m_colCloseDate.Caption = OpportunityFieldsConfig.InstanceOf().CloseDateField.ToString();
			m_colFollowUpDate.Caption = OpportunityFieldsConfig.InstanceOf().FollowUpDateField.ToString();
			m_colSalesAmount.Caption = OpportunityFieldsConfig.InstanceOf().SalesAmountField.ToString();
			m_colCurrency.Caption = OpportunityFieldsConfig.InstanceOf().CurrencyField.ToString();
			m_colStage.Caption = OpportunityFieldsConfig.InstanceOf().StageField.ToString();
			m_colAssignedTo.Caption = OpportunityFieldsConfig.InstanceOf().AssignToField.ToString();
			m_colProbability.Caption = OpportunityFieldsConfig.InstanceOf().ProbabilityField.ToString();

			m_colCustom1.Caption = OpportunityFieldsConfig.InstanceOf().CustomField1Field.ToString();
			m_colCustom2.Caption = OpportunityFieldsConfig.InstanceOf().CustomField2Field.ToString();
			m_colCustom3.Caption = OpportunityFieldsConfig.InstanceOf().CustomField3Field.ToString();
			m_colCustom4.Caption = OpportunityFieldsConfig.InstanceOf().CustomField4Field.ToString();
			m_colCustom5.Caption = OpportunityFieldsConfig.InstanceOf().CustomField5Field.ToString();
			m_colCustom6.Caption = OpportunityFieldsConfig.InstanceOf().CustomField6Field.ToString();
			m_colCustom7.Caption = OpportunityFieldsConfig.InstanceOf().CustomField7Field.ToString();
			m_colCustom8.Caption = OpportunityFieldsConfig.InstanceOf().CustomField8Field.ToString();

			m_mnuNewItem.Caption = LanguageService.GetString("NEW") + ItemName.Opportunity;
			m_mnuNewNote.Caption = ItemName.Note;
			m_mnuNewTask.Caption = ItemName.Task;
			m_mnuAppointmentRemote.Caption = ItemName.Task + " " + LanguageService.GetString("FROMTEMPLATE");
			m_mnuNewBulkEmail.Caption = LanguageService.GetString("NEW") + " " + LanguageService.GetString("FILTER");
			m_mnuNewAppointment.Caption = LanguageService.GetString("NEW");
			// The language string "NEWWITH" is a format string, and the "NEW" text is inserted
			// into its {0}.
			m_mnuNewAppointment1.Caption = string.Format(LanguageService.GetString("NEWWITH"), LanguageService.GetString("NEW"));
			m_mnuNewEstimate.Caption = ItemName.Estimate;
			m_mnuNewInvoice.Caption = ItemName.Invoice;
			m_mnuShowLost.Caption = LanguageService.GetString("SHOWLOST");

			SetMenuShowOpportunity();
		}
		#endregion

		#region Dispose & designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here. Everything else is left to the base
			// Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCurrency = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colStage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCloseDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colSalesAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.m_colProbability = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_mnuNewItem = new DevExpress.XtraBars.BarSubItem();
			this.m_mnuNewNote = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuNewTask = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuAppointmentRemote = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuNewAppointment = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuNewAppointment1 = new DevExpress.XtraBars.BarSubItem();
			this.m_mnuNewEstimate = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuNewInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuOpportunityShowBoth = new DevExpress.XtraBars.BarSubItem();
			this.m_mnuShowOpportunity = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuShowSales = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuShowBoth = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuShowLost = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuNewBulkEmail = new DevExpress.XtraBars.BarButtonItem();
			this.m_colFollowUpDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCustom8 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
			this.m_splMain.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel2)).BeginInit();
			this.m_splMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
			this.SuspendLayout();
			// 
			// m_colIcon
			// 
			this.m_colIcon.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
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
            this.repositoryItemProgressBar});
			this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
			// 
			// m_barMain
			// 
			this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuOpportunityShowBoth),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewBulkEmail)});
			this.m_barMain.OptionsBar.AllowQuickCustomization = false;
			this.m_barMain.OptionsBar.DisableClose = true;
			this.m_barMain.OptionsBar.DisableCustomization = true;
			this.m_barMain.OptionsBar.UseWholeRow = true;
			// 
			// m_barManager
			// 
			this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuNewItem,
            this.m_mnuNewNote,
            this.m_mnuNewTask,
            this.m_mnuNewAppointment,
            this.m_mnuNewEstimate,
            this.m_mnuNewInvoice,
            this.m_mnuOpportunityShowBoth,
            this.m_mnuShowOpportunity,
            this.m_mnuShowSales,
            this.m_mnuShowBoth,
            this.m_mnuShowLost,
            this.m_mnuNewBulkEmail,
            this.m_mnuNewAppointment1,
            this.m_mnuAppointmentRemote});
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
            this.m_colName,
            this.m_colCurrency,
            this.m_colCloseDate,
            this.m_colFollowUpDate,
            this.m_colType,
            this.m_colStage,
            this.m_colAssignedTo,
            this.m_colProbability,
            this.m_colSalesAmount,
            this.m_colCustom1,
            this.m_colCustom2,
            this.m_colCustom3,
            this.m_colCustom4,
            this.m_colCustom5,
            this.m_colCustom6,
            this.m_colCustom7,
            this.m_colCustom8});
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
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_colCreatedOn, DevExpress.Data.ColumnSortOrder.Descending)});
			// 
			// m_colType
			// 
			this.m_colType.Caption = "Type";
			this.m_colType.Name = "m_colType";
			this.m_colType.OptionsColumn.FixedWidth = true;
			this.m_colType.Visible = true;
			this.m_colType.VisibleIndex = 4;
			this.m_colType.Width = 95;
			// 
			// m_colName
			// 
			this.m_colName.Caption = "Name";
			this.m_colName.MinWidth = 100;
			this.m_colName.Name = "m_colName";
			this.m_colName.OptionsColumn.FixedWidth = true;
			this.m_colName.Visible = true;
			this.m_colName.VisibleIndex = 1;
			this.m_colName.Width = 120;
			// 
			// m_colCurrency
			// 
			this.m_colCurrency.Caption = "Currency";
			this.m_colCurrency.Name = "m_colCurrency";
			this.m_colCurrency.OptionsColumn.FixedWidth = true;
			this.m_colCurrency.Width = 80;
			// 
			// m_colStage
			// 
			this.m_colStage.Caption = "Stage";
			this.m_colStage.Name = "m_colStage";
			this.m_colStage.OptionsColumn.FixedWidth = true;
			this.m_colStage.Visible = true;
			this.m_colStage.VisibleIndex = 5;
			this.m_colStage.Width = 65;
			// 
			// m_colCloseDate
			// 
			this.m_colCloseDate.Caption = "Close Date";
			this.m_colCloseDate.Name = "m_colCloseDate";
			this.m_colCloseDate.OptionsColumn.FixedWidth = true;
			this.m_colCloseDate.Visible = true;
			this.m_colCloseDate.VisibleIndex = 2;
			this.m_colCloseDate.Width = 120;
			// 
			// m_colSalesAmount
			// 
			this.m_colSalesAmount.Caption = "Sales Amount";
			this.m_colSalesAmount.DisplayFormat.FormatString = "c2";
			this.m_colSalesAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_colSalesAmount.Name = "m_colSalesAmount";
			this.m_colSalesAmount.OptionsColumn.FixedWidth = true;
			this.m_colSalesAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "Total Amount: {0:n}")});
			this.m_colSalesAmount.Visible = true;
			this.m_colSalesAmount.VisibleIndex = 7;
			this.m_colSalesAmount.Width = 100;
			// 
			// repositoryItemProgressBar
			// 
			this.repositoryItemProgressBar.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.repositoryItemProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.repositoryItemProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
			this.repositoryItemProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.repositoryItemProgressBar.ShowTitle = true;
			this.repositoryItemProgressBar.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			// 
			// m_colProbability
			// 
			this.m_colProbability.Caption = "Probability";
			this.m_colProbability.ColumnEdit = this.repositoryItemProgressBar;
			this.m_colProbability.MinWidth = 60;
			this.m_colProbability.Name = "m_colProbability";
			this.m_colProbability.OptionsColumn.FixedWidth = true;
			this.m_colProbability.Visible = true;
			this.m_colProbability.VisibleIndex = 6;
			this.m_colProbability.Width = 80;
			// 
			// m_colAssignedTo
			// 
			this.m_colAssignedTo.Caption = "Assigned To";
			this.m_colAssignedTo.Name = "m_colAssignedTo";
			this.m_colAssignedTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_colAssignedTo.OptionsColumn.FixedWidth = true;
			this.m_colAssignedTo.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.m_colAssignedTo.Width = 80;
			// 
			// m_colCustom1
			// 
			this.m_colCustom1.Caption = "Custom1";
			this.m_colCustom1.Name = "m_colCustom1";
			// 
			// m_colCustom2
			// 
			this.m_colCustom2.Caption = "Custom2";
			this.m_colCustom2.Name = "m_colCustom2";
			// 
			// m_colCustom3
			// 
			this.m_colCustom3.Caption = "Custom3";
			this.m_colCustom3.Name = "m_colCustom3";
			// 
			// m_mnuNewItem
			// 
			this.m_mnuNewItem.Caption = "New Opportunity";
			this.m_mnuNewItem.Id = 43;
			this.m_mnuNewItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewNote),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAppointmentRemote),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewAppointment),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewAppointment1),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewEstimate),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewInvoice)});
			this.m_mnuNewItem.Name = "m_mnuNewItem";
			this.m_mnuNewItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// m_mnuNewNote
			// 
			this.m_mnuNewNote.Caption = "Note";
			this.m_mnuNewNote.Id = 44;
			this.m_mnuNewNote.Name = "m_mnuNewNote";
			// 
			// m_mnuNewTask
			// 
			this.m_mnuNewTask.Caption = "Task";
			this.m_mnuNewTask.Id = 45;
			this.m_mnuNewTask.Name = "m_mnuNewTask";
			// 
			// m_mnuAppointmentRemote
			// 
			this.m_mnuAppointmentRemote.Caption = "Home Appointment...";
			this.m_mnuAppointmentRemote.Id = 46;
			this.m_mnuAppointmentRemote.Name = "m_mnuAppointmentRemote";
			// 
			// m_mnuNewAppointment
			// 
			this.m_mnuNewAppointment.Caption = "A&ppointment";
			this.m_mnuNewAppointment.Id = 47;
			this.m_mnuNewAppointment.Name = "m_mnuNewAppointment";
			// 
			// m_mnuNewAppointment1
			// 
			this.m_mnuNewAppointment1.Caption = "&Remote Appointment";
			this.m_mnuNewAppointment1.Id = 48;
			this.m_mnuNewAppointment1.Name = "m_mnuNewAppointment1";
			// 
			// m_mnuNewEstimate
			// 
			this.m_mnuNewEstimate.Caption = "E&stimate";
			this.m_mnuNewEstimate.Id = 49;
			this.m_mnuNewEstimate.Name = "m_mnuNewEstimate";
			// 
			// m_mnuNewInvoice
			// 
			this.m_mnuNewInvoice.Caption = "In&voice";
			this.m_mnuNewInvoice.Id = 50;
			this.m_mnuNewInvoice.Name = "m_mnuNewInvoice";
			// 
			// m_mnuOpportunityShowBoth
			// 
			this.m_mnuOpportunityShowBoth.Caption = "Opportunity";
			this.m_mnuOpportunityShowBoth.Id = 51;
			this.m_mnuOpportunityShowBoth.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowOpportunity),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowSales),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowBoth)});
			this.m_mnuOpportunityShowBoth.Name = "m_mnuOpportunityShowBoth";
			this.m_mnuOpportunityShowBoth.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// m_mnuShowOpportunity
			// 
			this.m_mnuShowOpportunity.Caption = "Opportunity Only";
			this.m_mnuShowOpportunity.Id = 52;
			this.m_mnuShowOpportunity.Name = "m_mnuShowOpportunity";
			// 
			// m_mnuShowSales
			// 
			this.m_mnuShowSales.Caption = "Sales Only";
			this.m_mnuShowSales.Id = 53;
			this.m_mnuShowSales.Name = "m_mnuShowSales";
			// 
			// m_mnuShowBoth
			// 
			this.m_mnuShowBoth.Caption = "Both";
			this.m_mnuShowBoth.Id = 54;
			this.m_mnuShowBoth.Name = "m_mnuShowBoth";
			// 
			// m_mnuShowLost
			// 
			this.m_mnuShowLost.Caption = "Show Lost";
			this.m_mnuShowLost.Id = 55;
			this.m_mnuShowLost.Name = "m_mnuShowLost";
			// 
			// m_mnuNewBulkEmail
			// 
			this.m_mnuNewBulkEmail.Caption = "New Opportunity Email Filter";
			this.m_mnuNewBulkEmail.Id = 56;
			this.m_mnuNewBulkEmail.Name = "m_mnuNewBulkEmail";
			// 
			// m_colFollowUpDate
			// 
			this.m_colFollowUpDate.Caption = "Follow Up Date";
			this.m_colFollowUpDate.Name = "m_colFollowUpDate";
			this.m_colFollowUpDate.OptionsColumn.FixedWidth = true;
			this.m_colFollowUpDate.Visible = true;
			this.m_colFollowUpDate.VisibleIndex = 3;
			this.m_colFollowUpDate.Width = 120;
			// 
			// m_colCustom4
			// 
			this.m_colCustom4.Caption = "Custom4";
			this.m_colCustom4.Name = "m_colCustom4";
			// 
			// m_colCustom5
			// 
			this.m_colCustom5.Caption = "Custom5";
			this.m_colCustom5.Name = "m_colCustom5";
			// 
			// m_colCustom6
			// 
			this.m_colCustom6.Caption = "Custom6";
			this.m_colCustom6.Name = "m_colCustom6";
			// 
			// m_colCustom7
			// 
			this.m_colCustom7.Caption = "Custom7";
			this.m_colCustom7.Name = "m_colCustom7";
			// 
			// m_colCustom8
			// 
			this.m_colCustom8.Caption = "Custom8";
			this.m_colCustom8.Name = "m_colCustom8";
			// 
			// Opportunity
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Opportunity";
			((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
			this.m_splMain.Panel1.ResumeLayout(false);
			this.m_splMain.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
			this.m_splMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Selected row handles are turned into rows and then opportunity Ids. The related contact
		/// Ids for all of them are loaded in one call, each is resolved to a contact, unresolved
		/// ones are dropped, and the list goes to the bulk email filter action. The IOpportunityDB
		/// cast throws if the server's store does not implement that interface.
		/// </summary>
		private void NewBulkEmail_Click(object sender, ItemClickEventArgs e)
		{
			var lOpp = m_grvMain.GetSelectedRows().Select(GetRow).Select(x => x.Id).ToList();

			var lContacts = ((IOpportunityDB)EntityDB).LoadAllRelatedContactIds(lOpp)
				.Select(x => ContactDB.ContactFromContactId(x))
				.Where(x => x != null)
				.Cast<IEntityItem>()
				.ToList();


			Actions.PerformAction("NewBulkEmailFilter", this.ProductName, Global.Global.FrmMain, new MultiEntityArgs(lContacts));
		}
	}
}
