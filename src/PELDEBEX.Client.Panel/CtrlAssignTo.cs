/*
 * A DevExpress user control that shows and edits who is assigned to a bound entity. Bind stores
 * the current item of a BindingSource as Entity and fills the list box from Entity.Assignees. The
 * button then opens a user chooser and writes the chosen differences back into that same Assignees
 * list. Nothing happens on click until Entity has been set, either by Bind or through the property
 * setter. SetReadOnly swaps the button for a plain label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Panel
{
    public class CtrlAssignTo<TEntity, TAssignee> : CtrlBindable
        where TEntity : class, IAssignees<TAssignee>
        where TAssignee : IAssignee, new()
    {
        private string _caption;
        private TEntity _entity;

        private IContainer components = null;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private PopupMenu popupMenu1;
        private Bar bar3;
        private Bar bar2;
        private BarDockControl barDockControl3;
        private BarManager barManager2;
        private Bar bar4;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private Bar bar5;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl4;
        private PopupMenu popupMenu2;
        private PanelControl m_pnlAssignedTo;
        private Label m_lblAssignedTo;
        private ImageListBoxControl m_lstAssignedTo;
        private SimpleButton m_btnAssignedTo;

        public CtrlAssignTo()
        {
            InitializeComponent();
            InitializeControl();
            RegisterControlEvent();
        }

        private void InitializeControl()
        {
            // Layout is suspended so the visibility and text changes below cause only one layout
            // pass, at ResumeLayout and PerformLayout.
            SuspendLayout();

            // ImageList
            m_lstAssignedTo.ImageList = ControlIconList.ImageList;

            // Visibility
            m_btnAssignedTo.Visible = true;
            // Editable mode is the default: the button opens the chooser and the label stays
            // hidden until SetReadOnly.
            m_lblAssignedTo.Visible = false;

            // Language
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void RegisterControlEvent()
        {
            m_btnAssignedTo.Click += Handle_btnAssignedTo_Click;
        }

        /// <summary>
        /// Entity instance to read and store data.
        /// </summary>
        public TEntity Entity
        {
            // The getter is private, so outside code can set the entity but never read it back
            // from the control.
            private get { return _entity; }
            set { _entity = value; }
        }

        public string Caption
        {
            private get { return _caption; }
            set
            {
                _caption = value;
                // A null or whitespace caption leaves the current label and button texts
                // unchanged.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    m_lblAssignedTo.Text = value + " :";
                    m_btnAssignedTo.Text = value;
                }
            }
        }

        /// <summary>
        /// 선택된 담당자를 목록에 표시한다.
        /// </summary>
        private void Handle_btnAssignedTo_Click(object sender, EventArgs e)
        {
            if (Entity == null)
                return;

            var userGroupList = PropertyGlobal.UserGroups;

            // Only enabled users from the cache are offered. Assigned users are placed first by
            // the Union below, so they appear even if they are disabled.
            var allUsers = PELDEBEX.Client.Access.Cache.Shared.UserDB.ReadAll().Where(x => x.IsEnabled == true)
                .Select(x => new UserView() { Id = x.Id, Name = x.Name });

            //담당자 불러오기는 해당 업무 담장자가 우선 map에 추가되고 전체 직원을 join함 (중복제거)
            List<UserView> assignedUsers = Entity.Assignees.Select(x => new UserView() { Id = x.User.Id, Name = x.User.Name }).Union(allUsers).ToList();

            //할당된 인원 //중복제거를 위한 HashSet
            ISet<Guid> preSelectedUsers = new System.Collections.Generic.HashSet<Guid>(Entity.Assignees.Select(x => x.User.Id));

            // The using block disposes the chooser once the result has been read.
            using (var frmUser = new PELDEBEX.Library.FormLibrary.FrmChooseUser(assignedUsers, userGroupList, preSelectedUsers))
            {
                if (frmUser.ShowDialog(this) == DialogResult.OK)
                {
                    var selectedUsers = frmUser.GetSelectedUsers();

                    //전에 선택 되지 않았던 User 추가
                    List<UserView> addList = selectedUsers.Where(u => Entity.Assignees.All(a => a.User.Id != u.Id)).ToList();

                    //전에 선택되었으나 현재는 삭제된 UserObject 
                    IList<TAssignee> removeList = Entity.Assignees.Where(
                        //Id가 일치하는 값이 없으면 true (해당 업무에 담당사원으로 지정되어 있는데, 현재 실행중인 selectedUsers에는 포함되지 않은  Assignee)
                        //할당되어 있는 UserId가 selectedUsers에 담겨있지 않으면 true
                        a => selectedUsers.All(u => u.Id != a.User.Id)).ToList();

                    //추가
                    foreach (var user in addList)
                    {
                        // Both lists were materialized with ToList before Assignees is changed, so
                        // these loops never enumerate the list they modify. For example, assigned
                        // {A, B} and selected {B, C} gives addList {C} and removeList {A}, which
                        // leaves {B, C}.
                        TAssignee assignee = new TAssignee() { User = user };
                        Entity.Assignees.Add(assignee);
                    }

                    //삭제
                    foreach (var user in removeList)
                    {
                        // Items are removed by the TAssignee instances taken from the list itself,
                        // not by user Id.
                        Entity.Assignees.Remove(user);
                    }

                    //ListBox Text 수정
                    UpdateAssigneeList(Entity.Assignees);
                    // Listeners are notified only after the list box already shows the new state.
                    OnPropertyChanged("Assignees");
                }
            }
        }

        private void UpdateAssigneeList(IList<TAssignee> assignees)
        {
            m_lstAssignedTo.Items.Clear();

            foreach (var assignee in assignees)
            {
                // Assignees without a user are skipped rather than shown as blank rows.
                if (assignee.User == null)
                    continue;

                // ImageListBoxItem
                ImageListBoxItem item = new ImageListBoxItem(); 
                {
                    item.Value = assignee.User.Name;
                    // Every row gets the same user-type icon, whatever the assignee is.
                    item.ImageIndex = PELDEBEX.Library.FormLibrary.Common.GetTypeIconIndex(EntityType.User);
                }
                // Item 추가
                m_lstAssignedTo.Items.Add(item);
            }

            // The first row is selected only when there is at least one item, because an empty
            // list has no index 0.
            if (m_lstAssignedTo.ItemCount > 0)
            {
                m_lstAssignedTo.SelectedIndex = 0;
            }
        }

        #region ICtrlBindable 멤버

        public override void Bind(BindingSource bindingSource)
        {
            base.Bind(bindingSource);

            // This check runs only in debug builds. In release, a null source would already fail
            // on the Current access below.
            System.Diagnostics.Debug.Assert(bindingSource != null);

            var entity = bindingSource.Current as TEntity;
            // If the current item is missing or is not a TEntity, the previous Entity and list
            // contents are kept.
            if (entity == null)
            {
                return;
            }

            Entity = entity;

            UpdateAssigneeList(Entity.Assignees);
        }
        #endregion

        public void SetReadOnly()
        {
            // With the button hidden, the chooser cannot be opened. The label shows the caption
            // instead.
            m_btnAssignedTo.Visible = false;
            m_lblAssignedTo.Visible = true;
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Control Label
            m_lblAssignedTo.Text = string.IsNullOrWhiteSpace(Caption) ? LanguageService.GetString(LangCode.AssignedTo) : Caption + " :";
            // The button text falls back to the localized default only when Caption is null, while
            // the label falls back whenever Caption is blank.
            m_btnAssignedTo.Text = Caption ?? LanguageService.GetString(LangCode.AssignedTo);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bar managers and popup menus were created with this container, so disposing
                // it releases them as well.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two bar managers whose bars are all hidden, plus their popup menus. The visible
        /// part is a white panel filling the control. The button and label share its left edge, and
        /// an ascending-sorted list box to their right is anchored on all sides so it grows with
        /// the control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barButtonItem1 = new BarButtonItem();
            barButtonItem2 = new BarButtonItem();
            barButtonItem3 = new BarButtonItem();
            popupMenu1 = new PopupMenu(components);
            bar3 = new Bar();
            bar2 = new Bar();
            popupMenu2 = new PopupMenu(components);
            barButtonItem4 = new BarButtonItem();
            barButtonItem5 = new BarButtonItem();
            barButtonItem6 = new BarButtonItem();
            barManager2 = new BarManager(components);
            bar4 = new Bar();
            bar5 = new Bar();
            barDockControl1 = new BarDockControl();
            barDockControl2 = new BarDockControl();
            barDockControl3 = new BarDockControl();
            barDockControl4 = new BarDockControl();
            m_pnlAssignedTo = new PanelControl();
            m_lstAssignedTo = new ImageListBoxControl();
            m_btnAssignedTo = new SimpleButton();
            m_lblAssignedTo = new Label();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)popupMenu1).BeginInit();
            ((ISupportInitialize)popupMenu2).BeginInit();
            ((ISupportInitialize)barManager2).BeginInit();
            ((ISupportInitialize)m_pnlAssignedTo).BeginInit();
            m_pnlAssignedTo.SuspendLayout();
            ((ISupportInitialize)m_lstAssignedTo).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3 });
            barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 22);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(253, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 77);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(253, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 22);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 55);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(253, 22);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 55);
            // 
            // barButtonItem1
            // 
            barButtonItem1.Caption = "Add";
            barButtonItem1.Id = 0;
            barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            barButtonItem2.Caption = "Edit";
            barButtonItem2.Id = 1;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            barButtonItem3.Caption = "Delete";
            barButtonItem3.Id = 2;
            barButtonItem3.Name = "barButtonItem3";
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItem1),
                new LinkPersistInfo(barButtonItem2),
                new LinkPersistInfo(barButtonItem3)});
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = BarDockStyle.Bottom;
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Status bar";
            bar3.Visible = false;
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItem1),
                new LinkPersistInfo(barButtonItem2),
                new LinkPersistInfo(barButtonItem3)});
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";
            bar2.Visible = false;
            // 
            // popupMenu2
            // 
            popupMenu2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItem4),
                new LinkPersistInfo(barButtonItem5),
                new LinkPersistInfo(barButtonItem6)});
            popupMenu2.Manager = barManager2;
            popupMenu2.Name = "popupMenu2";
            // 
            // barButtonItem4
            // 
            barButtonItem4.Caption = "Add";
            barButtonItem4.Id = 0;
            barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            barButtonItem5.Caption = "Edit";
            barButtonItem5.Id = 1;
            barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            barButtonItem6.Caption = "Delete";
            barButtonItem6.Id = 2;
            barButtonItem6.Name = "barButtonItem6";
            // 
            // barManager2
            // 
            barManager2.Bars.AddRange(new Bar[] { bar4, bar5 });
            barManager2.DockControls.Add(barDockControl1);
            barManager2.DockControls.Add(barDockControl2);
            barManager2.DockControls.Add(barDockControl3);
            barManager2.DockControls.Add(barDockControl4);
            barManager2.Form = this;
            barManager2.Items.AddRange(new BarItem[] { barButtonItem4, barButtonItem5, barButtonItem6 });
            barManager2.MainMenu = bar4;
            barManager2.MaxItemId = 3;
            barManager2.StatusBar = bar5;
            // 
            // bar4
            // 
            bar4.BarName = "Main menu";
            bar4.DockCol = 0;
            bar4.DockRow = 0;
            bar4.DockStyle = BarDockStyle.Top;
            bar4.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(barButtonItem4),
                new LinkPersistInfo(barButtonItem5),
                new LinkPersistInfo(barButtonItem6)});
            bar4.OptionsBar.MultiLine = true;
            bar4.OptionsBar.UseWholeRow = true;
            bar4.Text = "Main menu";
            bar4.Visible = false;
            // 
            // bar5
            // 
            bar5.BarName = "Status bar";
            bar5.CanDockStyle = BarCanDockStyle.Bottom;
            bar5.DockCol = 0;
            bar5.DockRow = 0;
            bar5.DockStyle = BarDockStyle.Bottom;
            bar5.OptionsBar.AllowQuickCustomization = false;
            bar5.OptionsBar.DrawDragBorder = false;
            bar5.OptionsBar.UseWholeRow = true;
            bar5.Text = "Status bar";
            bar5.Visible = false;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = DockStyle.Top;
            barDockControl1.Location = new Point(0, 0);
            barDockControl1.Manager = barManager2;
            barDockControl1.Size = new Size(253, 22);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = DockStyle.Bottom;
            barDockControl2.Location = new Point(0, 77);
            barDockControl2.Manager = barManager2;
            barDockControl2.Size = new Size(253, 23);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = DockStyle.Left;
            barDockControl3.Location = new Point(0, 22);
            barDockControl3.Manager = barManager2;
            barDockControl3.Size = new Size(0, 55);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = DockStyle.Right;
            barDockControl4.Location = new Point(253, 22);
            barDockControl4.Manager = barManager2;
            barDockControl4.Size = new Size(0, 55);
            // 
            // m_pnlAssignedTo
            // 
            m_pnlAssignedTo.Appearance.BackColor = Color.White;
            m_pnlAssignedTo.Appearance.Options.UseBackColor = true;
            m_pnlAssignedTo.BorderStyle = BorderStyles.NoBorder;
            m_pnlAssignedTo.Controls.Add(m_lstAssignedTo);
            m_pnlAssignedTo.Controls.Add(m_btnAssignedTo);
            m_pnlAssignedTo.Controls.Add(m_lblAssignedTo);
            m_pnlAssignedTo.Dock = DockStyle.Fill;
            m_pnlAssignedTo.Location = new Point(0, 22);
            m_pnlAssignedTo.Name = "m_pnlAssignedTo";
            m_pnlAssignedTo.Size = new Size(253, 55);
            m_pnlAssignedTo.TabIndex = 112;
            // 
            // m_lstAssignedTo
            // 
            m_lstAssignedTo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_lstAssignedTo.BorderStyle = BorderStyles.Flat;
            m_lstAssignedTo.Cursor = Cursors.Default;
            m_lstAssignedTo.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            m_lstAssignedTo.Location = new Point(89, 7);
            m_lstAssignedTo.Name = "m_lstAssignedTo";
            m_lstAssignedTo.Size = new Size(161, 47);
            m_lstAssignedTo.SortOrder = SortOrder.Ascending;
            m_lstAssignedTo.TabIndex = 52;
            // 
            // m_btnAssignedTo
            // 
            m_btnAssignedTo.ButtonStyle = BorderStyles.HotFlat;
            m_btnAssignedTo.Location = new Point(7, 7);
            m_btnAssignedTo.Name = "m_btnAssignedTo";
            m_btnAssignedTo.Size = new Size(75, 23);
            m_btnAssignedTo.TabIndex = 53;
            m_btnAssignedTo.Text = "Assigned To";
            // 
            // m_lblAssignedTo
            // 
            m_lblAssignedTo.AutoSize = true;
            m_lblAssignedTo.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            m_lblAssignedTo.ForeColor = SystemColors.ControlDarkDark;
            m_lblAssignedTo.Location = new Point(4, 7);
            m_lblAssignedTo.Margin = new Padding(5);
            m_lblAssignedTo.Name = "m_lblAssignedTo";
            m_lblAssignedTo.Size = new Size(78, 13);
            m_lblAssignedTo.TabIndex = 44;
            m_lblAssignedTo.Text = "Assigned To :";
            m_lblAssignedTo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CtrlAssignTo
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_pnlAssignedTo);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = "CtrlAssignTo";
            Size = new Size(253, 100);
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)popupMenu1).EndInit();
            ((ISupportInitialize)popupMenu2).EndInit();
            ((ISupportInitialize)barManager2).EndInit();
            ((ISupportInitialize)m_pnlAssignedTo).EndInit();
            m_pnlAssignedTo.ResumeLayout(false);
            m_pnlAssignedTo.PerformLayout();
            ((ISupportInitialize)m_lstAssignedTo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
