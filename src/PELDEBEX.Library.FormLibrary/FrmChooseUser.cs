/*
 * Shows a dialog for picking users by group. For each group that has users, a check box is stacked
 * above a checked list of that group's members inside a scrollable panel. Users who belong to no
 * group are gathered, sorted by name, into one extra group with a localized caption. Each check
 * box and its list point to each other through Tag, so clicking the box checks or clears the list,
 * and checking an item recalculates the box's three-state value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.Library.FormLibrary {
	///<summary>選取使用者視窗。</summary>
	public partial class FrmChooseUser : XtraForm {
		public FrmChooseUser() {
			this.InitializeComponent();
			this.InitializeLanguage();
			LanguageService.LanguageChanged += this.LanguageChangedHandler;
		}

		public FrmChooseUser(IList<UserView> userViews, IList<UserGroup> userGroups, ISet<Guid> selectedUserIds) : this() {
			// A user who belongs to several groups is listed under each of them; only users in no
			// group at all go to the extra group.
			HashSet<Guid> groupedUserIds = new HashSet<Guid>(userGroups.SelectMany(e => e.UserIds));
			List<Guid> ungroupedUserIds = userViews.Where(e => !groupedUserIds.Contains(e.Id)).OrderBy(e => e.Name).Select(e => e.Id).ToList();
			// Every user view must have a distinct Id, because ToDictionary throws on a duplicate
			// key.
			IDictionary<Guid, UserView> userViewMap = userViews.ToDictionary(e => e.Id);
			// The groups are copied so that adding the extra group leaves the caller's list
			// unchanged.
			IList<UserGroup> groups = new List<UserGroup>(userGroups);
			if (ungroupedUserIds.Count > 0) {
				string noGroupName = LanguageService.GetString("Sys.FrmChooseUser.NoGroup");
				groups.Add(new UserGroup() { Name = noGroupName, UserIds = ungroupedUserIds });
			}

			// top is a running y offset: each group adds its box height plus its list height plus
			// 8.
			int left = 5, top = 2;
			foreach (UserGroup group in groups) {
				if ((group.UserIds == null) || (group.UserIds.Count == 0)) {
					continue;
				}

				CheckBox groupCheckBox = new CheckBox() { Text = group.Name, Checked = false, Location = new System.Drawing.Point(left, top) };
				this.scrGroups.Controls.Add(groupCheckBox);
				top += groupCheckBox.Height;
				CheckedListBoxControl userList = new CheckedListBoxControl {
					CheckOnClick = true,
					Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
				};
				// These flags count every id in the group, including ids with no matching view and
				// no list item. For example, three ids with one selected give Indeterminate.
				bool allChecked = true, anyChecked = false;
				foreach (Guid userId in group.UserIds) {
					bool isSelected = selectedUserIds.Contains(userId);
					if (!isSelected) {
						allChecked = false;
					} else {
						anyChecked = true;
					}

					if (userViewMap.TryGetValue(userId, out UserView userView)) {
						userList.Items.Add(userView, userView.Name, isSelected ? CheckState.Checked : CheckState.Unchecked, true);
					}
				}

				// The list is made tall enough to show every item without its own scrollbar. With
				// an ItemHeight of 22, padding is (22-19+2)/3 = 1, so the height is 22n+4.
				if (userList.GetViewInfo() is CheckedListBoxViewInfo viewInfo) {
					int padding = (viewInfo.ItemHeight - 19 + 2) / 3;
					userList.Size = new System.Drawing.Size(this.scrGroups.ClientSize.Width - 10, viewInfo.ItemHeight * userList.ItemCount + padding * 2 + 2);
				}

				if (allChecked) {
					groupCheckBox.CheckState = CheckState.Checked;
				} else if (anyChecked) {
					groupCheckBox.CheckState = CheckState.Indeterminate;
				} else {
					groupCheckBox.CheckState = CheckState.Unchecked;
				}

				userList.Location = new System.Drawing.Point(left, top);
				top += userList.Height + 8;
				this.scrGroups.Controls.Add(userList);
				// The box and the list are linked both ways through Tag, which lets each handler
				// find its partner.
				groupCheckBox.Tag = userList;
				groupCheckBox.Click += this.CheckBoxClickHandler;
				userList.Tag = groupCheckBox;
				userList.ItemCheck += this.ItemCheckHandler;
			}

			// Setting the scroll height to the total stacked height lets the panel scroll through
			// all the groups.
			this.scrGroups.AutoScrollMinSize = new System.Drawing.Size(this.scrGroups.AutoScrollMinSize.Width, top);
		}

		private void ItemCheckHandler(object sender, EventArgs e) {
			CheckedListBoxControl userList = (CheckedListBoxControl)sender;
			CheckBox groupCheckBox = (CheckBox)userList.Tag;
			// Comparing the checked count with the item count gives the same three cases the
			// constructor uses.
			if (userList.CheckedItems.Count == userList.ItemCount) {
				groupCheckBox.CheckState = CheckState.Checked;
			} else if (userList.CheckedItems.Count == 0) {
				groupCheckBox.CheckState = CheckState.Unchecked;
			} else {
				groupCheckBox.CheckState = CheckState.Indeterminate;
			}
		}

		private void CheckBoxClickHandler(object sender, EventArgs e) {
			CheckBox groupCheckBox = (CheckBox)sender;
			CheckedListBoxControl userList = (CheckedListBoxControl)groupCheckBox.Tag;
			// When Click runs, the two-state box has already toggled, so clicking an Indeterminate
			// box yields Unchecked and clears the whole list.
			if (groupCheckBox.CheckState == CheckState.Checked) {
				userList.CheckAll();
			} else {
				userList.UnCheckAll();
			}
		}

		private void LanguageChangedHandler(object sender, string cultureName) {
			// The event may be raised on another thread, so the captions are reloaded on the UI
			// thread.
			if (base.InvokeRequired) {
				base.BeginInvoke(new Action(this.InitializeLanguage));
				return;
			}

			this.InitializeLanguage();
		}

		private void InitializeLanguage() {
			this.cmdCancel.Text = LanguageService.GetString("Sys.Global.Cancel");
			this.cmdOk.Text = LanguageService.GetString("Sys.Global.Ok");
			this.Text = LanguageService.GetString("Sys.FrmChooseUser.FormCaption");
			this.lblClient.Text = LanguageService.GetString("Sys.FrmChooseUser.DefaultText");
		}

		private void CancelAction_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void OkAction_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The event is static, so unsubscribing stops it from holding the form alive or
				// calling into a disposed form.
				LanguageService.LanguageChanged -= this.LanguageChangedHandler;
				if (this.components != null) {
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer captions set here are replaced by InitializeLanguage as soon as the
		/// constructor runs.
		/// </summary>
		private void InitializeComponent() {
			this.cmdCancel = new SimpleButton();
			this.cmdOk = new SimpleButton();
			this.lblClient = new LabelControl();
			this.pnlMain = new PanelControl();
			this.scrGroups = new XtraScrollableControl();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdCancel.Location = new System.Drawing.Point(201, 270);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(81, 28);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "取消(&C)";
			this.cmdCancel.Click += this.CancelAction_Click;
			this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOk.Location = new System.Drawing.Point(105, 270);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(81, 28);
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "确定(&O)";
			this.cmdOk.Click += this.OkAction_Click;
			this.lblClient.Appearance.Font = new System.Drawing.Font("微軟正黑體", 10F);
			this.lblClient.Appearance.Options.UseFont = true;
			this.lblClient.Location = new System.Drawing.Point(12, 12);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(263, 16);
			this.lblClient.TabIndex = 6;
			this.lblClient.Text = "可使用群組方式選取設定權限中不存在的目標使用者";
			this.pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlMain.Controls.Add(this.scrGroups);
			this.pnlMain.Location = new System.Drawing.Point(12, 34);
			this.pnlMain.Name = "Panel";
			this.pnlMain.Size = new System.Drawing.Size(270, 230);
			this.pnlMain.TabIndex = 8;
			this.scrGroups.Dock = DockStyle.Fill;
			this.scrGroups.Location = new System.Drawing.Point(2, 2);
			this.scrGroups.Name = "group";
			this.scrGroups.Size = new System.Drawing.Size(266, 226);
			this.scrGroups.AlwaysScrollActiveControlIntoView = false;
			this.scrGroups.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(294, 310);
			base.Controls.Add(this.pnlMain);
			base.Controls.Add(this.lblClient);
			base.Controls.Add(this.cmdCancel);
			base.Controls.Add(this.cmdOk);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "FrmChooseUser";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "选取视窗";
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private SimpleButton cmdCancel;

		private SimpleButton cmdOk;

		private LabelControl lblClient;

		private PanelControl pnlMain;

		private XtraScrollableControl scrGroups;
	}
}
