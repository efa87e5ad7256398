/*
 * Shows tickets in a DevExpress grid on top of CtrlTicketBasePanelBase, and adds the ticket
 * columns, the Reply, Close and Assign menu actions, and a Show Closed toggle. The constructor
 * must run designer setup first, then icon and menu state, field binding and event wiring, because
 * each later step touches controls the earlier one creates. The Assigned To column holds a list of
 * TicketAssignee, not a scalar. Three grid handlers work together on it: one sets the display
 * text, one builds the filter popup, and one filters the rows. Menu clicks go through
 * Menu_ItemClick to handlers that load tickets from EntityDB by id and write them back with
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Framework.Ticket.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Cache;
using Shared = PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELDEBEX.Client.Panel
{
	public class CtrlTicketBasePanel : CtrlTicketBasePanelBase
	{
		#region Variables

		/// <summary>
		/// Backing field for ShowClosed; it starts false, so closed tickets stay hidden until the
		/// menu item is checked.
		/// </summary>
		private bool mShowClosed;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colSubject;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colStatus;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colLastName;
		protected DevExpress.XtraGrid.Columns.GridColumn m_colFirstName;
		private DevExpress.XtraGrid.Columns.GridColumn m_colCategory;
		private DevExpress.XtraGrid.Columns.GridColumn m_colAssignedTo;
		private DevExpress.XtraGrid.Columns.GridColumn m_colTicketNo;
		protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_repStatus;
		private IContainer components;
		protected BarButtonItem m_mnuReply;
		protected BarCheckItem m_mnuShowClosed;
		private BarSubItem m_mnuMore;
		protected DevExpress.XtraBars.BarButtonItem m_mnuCloseTicket;
		private GridColumn m_colCompanyName;

		/// <summary>
		/// Read by IsVisible and used to seed the Show Closed check state in InitializeControl.
		/// </summary>
		protected virtual bool ShowClosed
		{
			get { return mShowClosed; }
			set { mShowClosed = value; }
		}

		#endregion

		#region Constructors

		public CtrlTicketBasePanel()
		{
			//
			// This call is required by the Windows Form Designer.
			//

			InitializeComponent();

			// Runs after InitializeComponent because it uses the columns and menu items that call
			// creates.
			InitializeControl();

			SetFields();

			InitializeEvents();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the icons and copies the current filter flags into the menu check states, so the
		/// menus match the state the panel starts with.
		/// </summary>
		private void InitializeControl()
		{
			SuspendLayout();

			// m_colIcon
			m_colIcon.Image = ControlIconList.ImageList.Images[ControlIconList.Ticket];

			// m_mnuReply
			m_mnuReply.ImageIndex = ControlIconList.Reply;

			// m_mnuCloseTicket
			m_mnuCloseTicket.ImageIndex = ControlIconList.Checkmark;

			m_mnuCreatedByMe.Checked = CreatedByMe;
			m_mnuSharedToMe.Checked = SharedWithMe;
			m_mnuAssignedToMe.Checked = AssignedToMe;
			m_mnuShowClosed.Checked = ShowClosed;

			ResumeLayout();

			PerformLayout();
		}

		/// <summary>
		/// Column field names come from property selectors on TicketListView rather than string
		/// literals.
		/// </summary>
		private void SetFields()
		{         
			m_colTicketNo.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.TicketId);
			m_colFirstName.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.FirstName);
			m_colLastName.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.LastName);
			m_colSubject.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.Subject);
			m_colStatus.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.Status);
			m_colCategory.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.Category);
			// Assignees is a list, so the display, popup and row filter handlers below are needed
			// to show and filter it by user name.
			m_colAssignedTo.FieldName = ListViewUtils.GetPropertyName<TicketListView>(e => e.Assignees);
		}

		private void InitializeEvents()
		{
			m_grvMain.CustomColumnDisplayText += grvMain_CustomColumnDisplayText;
			// Refreshes the data when the Assigned To filter changes, so CustomRowFilter runs
			// again on every row.
			m_colAssignedTo.View.ColumnFilterChanged += colAssignedTo_ColumnFilterChanged;
			m_grvMain.ShowFilterPopupListBox += grvMain_ShowFilterPopupListBox;
			m_grvMain.CustomRowFilter += grvMain_CustomRowFilter;

			m_mnuReply.ItemClick += Menu_ItemClick;
			m_mnuAssign.ItemClick += Menu_ItemClick;
			m_mnuCloseTicket.ItemClick += Menu_ItemClick;
			m_mnuShowClosed.ItemClick += m_mnuShowClosed_Click;
		}

		private void colAssignedTo_ColumnFilterChanged(object sender, EventArgs e)
		{
			m_grvMain.RefreshData();
		}

		/// <summary>
		/// Applies the Assigned To filter by name. An empty filter is skipped, and a blank value
		/// returns without setting Handled, which leaves the grid's own rules in charge. A row
		/// whose assignees include a user named like the filter value (invariant comparison) breaks
		/// out unhandled. Any other row is hidden. Example: with filter "Ana", a row with [Ana,
		/// Ben] stays up to the grid, and a row with [Ben] is hidden.
		/// </summary>
		private void grvMain_CustomRowFilter(object sender, RowFilterEventArgs e)
		{
			foreach (ViewColumnFilterInfo columnFilterInfo in m_grvMain.ActiveFilter)
			{
				if (columnFilterInfo.Column == m_colAssignedTo)
				{
					if (columnFilterInfo.IsEmpty)
					{
						continue;
					}

					ColumnFilterInfo filterInfo = columnFilterInfo.Filter;

					// Value may be null, so it is read with the null-conditional operator.
					string filterString = filterInfo.Value?.ToString();
					if (string.IsNullOrWhiteSpace(filterString))
					{
						return;
					}
					IList<TicketAssignee> rowCellValues = m_grvMain.GetListSourceRowCellValue(e.ListSourceRow, m_colAssignedTo.FieldName) as IList<TicketAssignee>;
					if (rowCellValues != null && rowCellValues.Any(m => StringUtils.EqualsInvariant(m.User.Name, filterString)))
					{
						break;
					}

					e.Visible = false;
					e.Handled = true;

					return;
				}
			}
		}

		/// <summary>
		/// Replaces the default popup for Assigned To with an "any" entry plus one entry per
		/// distinct user name found across row handles 0 to RowCount-1. The HashSet drops repeats,
		/// so rows [Ana, Ben] and [Ana] yield Ana and Ben.
		/// </summary>
		private void grvMain_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
		{
			if (e.Column == m_colAssignedTo)
			{
				e.ComboBox.Items.Clear();
				HashSet<string> itemNames = new HashSet<string>();
				for (int rowHandle = 0; rowHandle < m_grvMain.RowCount; rowHandle++)
				{
					IList<TicketAssignee> assignees = m_grvMain.GetRowCellValue(rowHandle, m_colAssignedTo) as IList<TicketAssignee>;
					if (assignees != null)
					{
						foreach (TicketAssignee ticketAssignee in assignees)
						{
							itemNames.Add(ticketAssignee.User.Name);
						}
					}
				}
				// A None-type entry with an empty value, shown under the localized "any" label,
				// lifts the name restriction.
				ColumnFilterInfo filterCompany = new ColumnFilterInfo(ColumnFilterType.None, "", m_colAssignedTo.FieldName);
				e.ComboBox.Items.Add(new FilterItem(LanguageService.GetString("LabelAssignedToAny"), filterCompany));
				foreach (string itemName in itemNames)
				{
					// The criteria only names the field. The real match is made in
					// grvMain_CustomRowFilter against the item's value, which is the user name.
					CriteriaOperator criteria = new ContainsOperator(m_colAssignedTo.FieldName, null);

					ColumnFilterInfo itemFilter = new ColumnFilterInfo(ColumnFilterType.Value, itemName, criteria, itemName);
					e.ComboBox.Items.Add(new FilterItem(itemName, itemFilter));
				}
			}
		}

		/// <summary>
		/// Turns the assignee list into text. Rows with a list source index of int.MinValue and
		/// null values are left alone. [Ana, Ben] shows as "Ana, Ben". Because the column's
		/// SortMode is DisplayText, sorting uses this joined string.
		/// </summary>
		private void grvMain_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.ListSourceRowIndex == int.MinValue)
			{
				return;
			}

			if (e.Value == null)
			{
				return;
			}

			if (e.Column == m_colAssignedTo)
			{
				IList<TicketAssignee> assignees = e.Value as IList<TicketAssignee>;
				if (assignees != null)
				{
					string[] names = assignees.Select(t => t.User.Name).ToArray();
					e.DisplayText = string.Join(", ", names);
				}
			}
		}

		#endregion

		#region CtrlTicketBaseControl overrides

		/// <summary>
		/// These overrides bind the base panel to the ticket store, names and item type.
		/// </summary>
		protected override IEntityDB<Ticket, TicketListView> EntityDB
		{
			get { return ServerProvider.Server.TicketDB; }
		}

		protected override string EntityName
		{
			get { return ItemName.Ticket; }
		}

		protected override string EntityNamePlural
		{
			get { return ItemName.TicketPlural; }
		}

		protected override ItemType CurrentItemType
		{
			get { return ItemType.Ticket; }
		}

		protected override bool IsVisible(TicketListView listView)
		{
			// A closed ticket passes only while ShowClosed is on, and only if the base rule also
			// passes.
			return base.IsVisible(listView) && (ShowClosed || !listView.Status.IsClose);
		}

		protected override bool IsAssignedToMe(TicketListView listView)
		{
			// True when any assignee's user id equals the logged-in user's id; an empty list gives
			// false.
			return listView.Assignees.Any(ee => ee.User.Id == Global.Global.LoginUserId);
		}

		protected override Image GetIcon(TicketListView listView)
		{
			return ControlIconList.ImageList.Images[ControlIconList.Ticket];
		}

		protected override TicketListViewModel CreateListViewModel(ListResponse<TicketListView> listViews)
		{
			return new TicketListViewModel(listViews);
		}

		/// <summary>
		/// Enables menu items based on the selection. With none selected, all three are off. With
		/// one, the focused row is used: Update permission enables Reply and Assign, and Close also
		/// needs an open status. With several, Reply and Assign are off, and Close needs permission
		/// on the whole set and at least one open ticket. BeginUpdate and EndUpdate bracket the
		/// changes, and the finally block runs EndUpdate even if a check throws.
		/// </summary>
		protected override void SetButtons()
		{
			base.SetButtons();

			m_barManager.BeginUpdate();
			try
			{
				if (m_grvMain.SelectedRowsCount == 0)
				{
					m_mnuReply.Enabled = m_mnuCloseTicket.Enabled = m_mnuAssign.Enabled = false;
				}
				else if (m_grvMain.SelectedRowsCount == 1)
				{
					TicketListView listView = GetRow(m_grvMain.FocusedRowHandle);
					bool authorized = listView != null && Shared.PermissionDB.IsAuthorized(listView, AccessRight.Update);

					// Set menu items
					m_mnuReply.Enabled = m_mnuAssign.Enabled = authorized;
					// If listView is null, authorized is false, so the Status access is never
					// reached.
					m_mnuCloseTicket.Enabled = authorized && !listView.Status.IsClose;
				}
				else
				{
					IList<TicketListView> listViews = GetSelectedItems().Cast<TicketListView>().ToList();
					bool authorized =  listViews.Count > 0 && Shared.PermissionDB.IsAuthorized(listViews, AccessRight.Update);

					m_mnuReply.Enabled = m_mnuAssign.Enabled = false;
					m_mnuCloseTicket.Enabled = authorized && listViews.Any(e => !e.Status.IsClose);
				}
			}
			finally
			{
				m_barManager.EndUpdate();
			}
		}

		protected override void Edit(TicketListView listView)
		{
			if (listView == null)
			{
				return;
			}

			// Edits through the action framework, passing only the ticket id.
			Framework.Actions.PerformAction(ActionTargets.Ticket, Actions.Edit, this, new IdEventArgs(listView.Id));
		}

		private void Menu_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Shows the wait cursor during the action and restores the previous one in finally.
			Cursor defCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (e.Item == m_mnuReply)
				{
					OnReplyTicket();
				}
				else if (e.Item == m_mnuCloseTicket)
				{
					OnCloseTicket();
				}
				else if (e.Item == m_mnuAssign)
				{
					OnAssignToMe();
				}               
			}
			finally
			{
				Cursor.Current = defCursor;
			}
		}

		private void m_mnuShowClosed_Click(object sender, ItemClickEventArgs e)
		{
			BarCheckItem menuItem = e.Item as BarCheckItem;
			if (menuItem == null)
			{
				return;
			}

			ShowClosed = menuItem.Checked;

			// Saves the new flag before RefreshData evaluates IsVisible again.
			SaveFilterConfig();

			RefreshData();
		}

		private void OnReplyTicket()
		{
			// Reply always acts on the focused row only.
			TicketListView selectedView = GetRow(m_grvMain.FocusedRowHandle);
			if (selectedView == null)
			{
				return;
			}

			Framework.Actions.PerformAction(ActionTargets.Ticket, Actions.ReplyTicket, this, new CreateTicketReplyEventArgs(selectedView));
		}

		private void OnAssignToMe()
		{
			TicketListView selectedView = GetRow(m_grvMain.FocusedRowHandle);
			if (selectedView == null)
			{
				return;
			}
			// Only the ticket owner may reassign; anyone else gets an information message and
			// nothing changes.
			if (selectedView.OwnerId != Global.Global.LoginUserId)
			{
				PELDEBEXMessageBox.Show(LanguageService.GetString("MsgOnlyOwnerCanReassign"), LanguageService.GetString("LabelReassignTicket"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			IList<UserGroup> userGroups = PropertyGlobal.UserGroups;
			IEnumerable<UserView> users = Client.Access.Cache.Shared.UserDB.ReadAll().Where(x => x.IsEnabled).Select(x => new UserView()
			{
				Id = x.Id,
				Name = x.Name,
			});
			// Current assignees come first and are then united with enabled users, so an assignee
			// who is now disabled still appears. Their ids are passed in for preselection.
			var assignedUsers = selectedView.Assignees.Select(x => new UserView() { Id = x.User.Id, Name = x.User.Name }).Union(users).ToList();
			var assigndUserIds = new HashSet<Guid>(selectedView.Assignees.Select(e => e.User.Id));
			using (FrmChooseUser frmChooseUser = new FrmChooseUser(assignedUsers, userGroups, assigndUserIds))
			{
				if (frmChooseUser.ShowDialog(Global.Global.FrmMain) == DialogResult.OK)
				{
					// Loads the full Ticket by id, because the list view row is not the entity
					// that Update saves.
					var newTicket = EntityDB.Get(selectedView.Id);

					// AssignToUser
					newTicket.Assignees.Clear();
					foreach (var i in frmChooseUser.GetSelectedUsers())
					{
						newTicket.Assignees.Add(new TicketAssignee()
						{
							User = new UserView()
							{
								Id = i.Id,
								Name = i.Name,
							},
						});
					}

					EntityDB.Update(newTicket);
				}

			}
		}

		private void OnCloseTicket()
		{
			// Closes each selected ticket one at a time, skipping null rows and tickets already
			// closed. The status becomes the first status flagged IsClose; if none is flagged,
			// FirstOrDefault yields null and that value is saved.
			foreach (int rowHandle in m_grvMain.GetSelectedRows())
			{
				TicketListView listView = GetRow(rowHandle);
				if (listView == null || listView.Status.IsClose)
				{
					continue;
				}

				Ticket ticket = EntityDB.Get(listView.Id);
				ticket.Status = TicketGlobal.TicketStatuses.FirstOrDefault(t => t.IsClose);
				EntityDB.Update(ticket);
			}
		}

		/// <summary>
		/// Column captions come from TicketFieldsConfig and replace the designer strings each time
		/// the language changes; the base handler runs first.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();


			m_colTicketNo.Caption = TicketFieldsConfig.InstanceOf().TicketIdField.ToString();
			m_colStatus.Caption = TicketFieldsConfig.InstanceOf().StatusField.ToString();
			m_colFirstName.Caption = TicketFieldsConfig.InstanceOf().FirstNameField.ToString();
			m_colLastName.Caption = TicketFieldsConfig.InstanceOf().LastNameField.ToString();
			m_colCompanyName.Caption = TicketFieldsConfig.InstanceOf().CompanyNameField.ToString();
			m_colCategory.Caption = TicketFieldsConfig.InstanceOf().CategoryField.ToString();
			m_colSubject.Caption = TicketFieldsConfig.InstanceOf().SubjectField.ToString();
			m_colAssignedTo.Caption = TicketFieldsConfig.InstanceOf().AssignedToField.ToString();

			m_mnuCloseTicket.Caption = LanguageService.GetString("LabelCloseTicket");
			m_mnuCloseTicket.Hint = LanguageService.GetString("LabelCloseTicketDescription"); 
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Disposes the designer's component container before the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Generated Code

		/// <summary>
		/// Designer-generated. BeginInit and EndInit pairs bracket the setup, and MaxItemId 46
		/// stays above the menu ids 42 to 45. Assigned To is not made visible here, and it sorts by
		/// its display text.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repStatus = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.m_colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_colTicketNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_mnuReply = new DevExpress.XtraBars.BarButtonItem();
			this.m_mnuShowClosed = new DevExpress.XtraBars.BarCheckItem();
			this.m_mnuMore = new DevExpress.XtraBars.BarSubItem();
			this.m_mnuCloseTicket = new DevExpress.XtraBars.BarButtonItem();
			this.m_colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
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
			((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).BeginInit();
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
            this.m_repStatus});
			this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
			// 
			// m_barMain
			// 
			this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuReply),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCloseTicket)});
			this.m_barMain.OptionsBar.AllowQuickCustomization = false;
			this.m_barMain.OptionsBar.DisableClose = true;
			this.m_barMain.OptionsBar.DisableCustomization = true;
			this.m_barMain.OptionsBar.UseWholeRow = true;
			// 
			// m_barManager
			// 
			this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuReply,
            this.m_mnuShowClosed,
            this.m_mnuCloseTicket});
			this.m_barManager.MaxItemId = 46;
			// 
			// m_grvMain
			// 
			this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
			this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
			this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
			this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
			this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
			this.m_grvMain.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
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
            this.m_colTicketNo,
            this.m_colStatus,
            this.m_colFirstName,
            this.m_colLastName,
            this.m_colCompanyName,
            this.m_colCategory,
            this.m_colSubject,
            this.m_colAssignedTo});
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
			// 
			// m_splMain
			// 
			this.m_splMain.Location = new System.Drawing.Point(0, 31);
			this.m_splMain.Size = new System.Drawing.Size(1164, 693);
			// 
			// m_colSubject
			// 
			this.m_colSubject.Caption = "Subject";
			this.m_colSubject.Name = "m_colSubject";
			this.m_colSubject.OptionsColumn.FixedWidth = true;
			this.m_colSubject.Visible = true;
			this.m_colSubject.VisibleIndex = 7;
			this.m_colSubject.Width = 120;
			// 
			// m_colStatus
			// 
			this.m_colStatus.Caption = "Status";
			this.m_colStatus.ColumnEdit = this.m_repStatus;
			this.m_colStatus.Name = "m_colStatus";
			this.m_colStatus.OptionsColumn.FixedWidth = true;
			this.m_colStatus.Visible = true;
			this.m_colStatus.VisibleIndex = 2;
			this.m_colStatus.Width = 80;
			// 
			// m_repStatus
			// 
			this.m_repStatus.AutoHeight = false;
			this.m_repStatus.Name = "m_repStatus";
			// 
			// m_colLastName
			// 
			this.m_colLastName.Caption = "Last Name";
			this.m_colLastName.Name = "m_colLastName";
			this.m_colLastName.OptionsColumn.FixedWidth = true;
			this.m_colLastName.Visible = true;
			this.m_colLastName.VisibleIndex = 4;
			// 
			// m_colFirstName
			// 
			this.m_colFirstName.Caption = "First Name";
			this.m_colFirstName.Name = "m_colFirstName";
			this.m_colFirstName.OptionsColumn.FixedWidth = true;
			this.m_colFirstName.Visible = true;
			this.m_colFirstName.VisibleIndex = 3;
			// 
			// m_colCategory
			// 
			this.m_colCategory.Caption = "Category";
			this.m_colCategory.Name = "m_colCategory";
			this.m_colCategory.OptionsColumn.FixedWidth = true;
			this.m_colCategory.Visible = true;
			this.m_colCategory.VisibleIndex = 6;
			this.m_colCategory.Width = 80;
			// 
			// m_colAssignedTo
			// 
			this.m_colAssignedTo.Caption = "Assigned To";
			this.m_colAssignedTo.Name = "m_colAssignedTo";
			this.m_colAssignedTo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_colAssignedTo.OptionsColumn.FixedWidth = true;
			this.m_colAssignedTo.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.m_colAssignedTo.Width = 150;
			// 
			// m_colTicketNo
			// 
			this.m_colTicketNo.Caption = "Ticket No.";
			this.m_colTicketNo.Name = "m_colTicketNo";
			this.m_colTicketNo.OptionsColumn.FixedWidth = true;
			this.m_colTicketNo.Visible = true;
			this.m_colTicketNo.VisibleIndex = 1;
			this.m_colTicketNo.Width = 50;
			// 
			// m_mnuReply
			// 
			this.m_mnuReply.Caption = "Reply";
			this.m_mnuReply.Id = 42;
			this.m_mnuReply.Name = "m_mnuReply";
			// 
			// m_mnuShowClosed
			// 
			this.m_mnuShowClosed.Caption = "Show Closed";
			this.m_mnuShowClosed.Id = 43;
			this.m_mnuShowClosed.Name = "m_mnuShowClosed";
			// 
			// m_mnuMore
			// 
			this.m_mnuMore.Caption = "&More";
			this.m_mnuMore.Id = 44;
			this.m_mnuMore.Name = "m_mnuMore";
			// 
			// m_mnuCloseTicket
			// 
			this.m_mnuCloseTicket.Caption = "Close";
			this.m_mnuCloseTicket.Id = 45;
			this.m_mnuCloseTicket.Name = "m_mnuCloseTicket";
			// 
			// m_colCompanyName
			// 
			this.m_colCompanyName.Caption = "Company Name";
			this.m_colCompanyName.Name = "m_colCompanyName";
			this.m_colCompanyName.OptionsColumn.FixedWidth = true;
			this.m_colCompanyName.Visible = true;
			this.m_colCompanyName.VisibleIndex = 5;
			// 
			// CtrlTicketBasePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "CtrlTicketBasePanel";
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
			((System.ComponentModel.ISupportInitialize)(this.m_repStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
