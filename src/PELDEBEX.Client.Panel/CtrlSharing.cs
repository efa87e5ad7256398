/*
 * A DevExpress user control that lets the user pick which users an entity is shared with. Bind
 * fills a checked list with every non-admin user other than the owner, ticks those already in the
 * entity's SharedToUsers and sorts them by name, and GetSharing reads the ticked user ids back. A
 * tri-state select-all box above the list is kept in step both ways: ticking or unticking it sets
 * every item, and any item change recomputes its state.
 */
namespace PELDEBEX.Client.Panel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using PELDEBEX.Client.Access.Cache.Shared;
    using PELDEBEX.Client.Language;
    using PELDEBEX.ServerCluster.Entity;
using Constants = PELDEBEX.ServerCluster.Entity.Constants;
    using PELDEBEX.ServerCluster.Object;

    using CheckState = System.Windows.Forms.CheckState;

    /// <summary>
    /// CtrlSharing
    /// </summary>
    public class CtrlSharing<TViewModel, TEntity> : CtrlBindable<TViewModel, TEntity>
        where TViewModel : ViewModelBase<TEntity>
        where TEntity : IObjectBase, System.ComponentModel.INotifyPropertyChanged, IOwnerBase, ISharedToUsers
    {
        /// <summary>
        /// Components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// CheckedListBox
        /// </summary>
        protected CheckedListBoxControl m_chkUsersList;

        /// <summary>
        /// CheckEdit
        /// </summary>
        private CheckEdit m_chkEdit;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrlSharing()
        {
            // Must run before InitializeEvents, because the handlers are attached to controls that
            // are created here.
            InitializeComponent();

            InitializeStyle();

            InitializeEvents();
        }

        /// <summary>
        /// InitializeEvents
        /// </summary>
        private void InitializeEvents()
        {
            this.m_chkEdit.Click += new EventHandler(m_chkEdit_Click);
            this.m_chkEdit.CheckStateChanged += new EventHandler(m_chkEdit_CheckStateChanged);
            this.m_chkUsersList.ItemCheck += new ItemCheckEventHandler(UsersList_ItemCheck);
        }

        /// <summary>
        /// InitializeStyle
        /// </summary>
        private void InitializeStyle()
        {
            // Layout is suspended while the UI language is applied, then resumed and laid out
            // once.
            this.SuspendLayout();

            this.ChangeUILanguage();

            this.ResumeLayout();
            this.PerformLayout();
        }

        #region Methods

        /// <summary>
        /// SharedToUsers
        /// </summary>
        protected IList<Guid> SharedToUsers
        {
            get
            {
                return this.ViewModel.Entity.SharedToUsers;
            }
        }

        protected Guid OwnerId
        {
            get
            {
                // An entity with no owner yet is treated as owned by the logged-in user, so Bind
                // also leaves that user out of the list.
                return this.ViewModel.Entity.OwnerId == Guid.Empty ?
                    Global.Global.LoginUserId :
                    this.ViewModel.Entity.OwnerId;
            }
        }

        /// <summary>
        /// Bind
        /// </summary>
        public override void Bind(TViewModel viewModel)
        {
            base.Bind(viewModel);

            this.m_chkUsersList.Items.Clear();

            // The list is rebuilt from scratch on each Bind, so earlier ticks are discarded.
            var allUsers = UserDB.ReadAll();

            var allUsersDic = new Dictionary<Guid, PELDEBEX.Client.Framework.Business.UserItem>();
            var checksDic = new Dictionary<Guid, bool>();
            foreach (var item in allUsers)
            {
                // NOTE: 所有者不能分享, 排除管理员帐号
                if (item.Role.Id != Constants.AdminRoleId)
                {
                    // Dictionary.Add throws ArgumentException if the user list contains the same
                    // Id twice.
                    allUsersDic.Add(item.Id, item);

                    checksDic.Add(item.Id, false);
                }
            }

            foreach (var userId in this.SharedToUsers)
            {
                // The indexer adds a key for a shared id that is not among the loaded non-admin
                // users, but the ContainsKey test below drops such ids.
                checksDic[userId] = true;
            }

            foreach (KeyValuePair<Guid, bool> item in checksDic)
            {
                // The owner is skipped, so GetSharing can never return the owner's id.
                if (allUsersDic.ContainsKey(item.Key) &&
                    item.Key != this.OwnerId)
                {
                    var state = item.Value ? CheckState.Checked : CheckState.Unchecked;
                    this.m_chkUsersList.Items.Add(item.Key, allUsersDic[item.Key].Name, state, true);
                }
            }

            // Items are collected, cleared and re-added so that they show in order of their
            // Description, the user's name.
            var newItems = this.m_chkUsersList.Items.OrderBy(p => p.Description).ToList();
            this.m_chkUsersList.Items.Clear();
            this.m_chkUsersList.Items.AddRange(newItems.ToArray());

        }

        /// <summary>
        /// GetSharing
        /// </summary>
        public IList<Guid> GetSharing()
        {
            var result = new List<Guid>();

            foreach (CheckedListBoxItem item in this.m_chkUsersList.CheckedItems)
            {
                // Each item's Value was set to the user id in Bind, so the cast to Guid holds.
                // Results follow the list's name order.
                result.Add((Guid)item.Value);
            }

            return result;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// UsersList_ItemCheck
        /// </summary>
        private void UsersList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Only raises a change notification; the entity's SharedToUsers is not changed here,
            // and callers read the selection through GetSharing.
            this.OnPropertyChanged("SharedToUsers");

            // Starts as Indeterminate, so an empty list leaves the select-all box grayed. For
            // example, with states Checked, Checked, Unchecked, the first two give Checked and the
            // third hits the mixed case and stops at Indeterminate.
            var checkState = CheckState.Indeterminate;
            foreach (CheckedListBoxItem item in this.m_chkUsersList.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    // NOTE: 不同状态为不确定
                    if (checkState == CheckState.Unchecked)
                    {
                        checkState = CheckState.Indeterminate;
                        break;
                    }
                    else
                    {
                        checkState = item.CheckState;
                    }
                }
                else if (item.CheckState == CheckState.Unchecked)
                {
                    // NOTE: 不同状态为不确定
                    if (checkState == CheckState.Checked)
                    {
                        checkState = CheckState.Indeterminate;
                        break;
                    }
                    else
                    {
                        checkState = item.CheckState;
                    }
                }
            }

            // Setting the state raises CheckStateChanged, which only checks or unchecks all items
            // when the list already agrees.
            m_chkEdit.CheckState = checkState;
        }

        /// <summary>
        /// m_chkEdit_Click
        /// </summary>
        void m_chkEdit_Click(object sender, EventArgs e)
        {
            // A Click while the box is Checked turns it into Indeterminate, which
            // CheckStateChanged leaves alone.
            if (this.m_chkEdit.CheckState == CheckState.Checked)
            {
                // NOTE: CheckState栏位有三个值（确定，未确定，空），而Checked属性返回值为True或者False
                this.m_chkEdit.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// m_chkEdit_CheckStateChanged
        /// </summary>
        private void m_chkEdit_CheckStateChanged(object sender, EventArgs e)
        {
            // Indeterminate falls through both branches, so the items keep their own ticks.
            if (this.m_chkEdit.CheckState == CheckState.Checked)
            {
                this.m_chkUsersList.CheckAll();
            }
            else if (this.m_chkEdit.CheckState == CheckState.Unchecked)
            {
                this.m_chkUsersList.UnCheckAll();
            }
        }

        /// <summary>
        /// OnLanguageChanged
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // The select-all caption comes from the language service rather than the designer,
            // which leaves it empty.
            this.m_chkEdit.Text = LanguageService.GetString("LBL_CHK_SELECT_ALL");
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowGrayed on m_chkEdit enables the third, Indeterminate state that the handlers above
        /// rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_chkUsersList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.m_chkEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkUsersList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chkUsersList
            // 
            this.m_chkUsersList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkUsersList.CheckOnClick = true;
            this.m_chkUsersList.Location = new System.Drawing.Point(25, 38);
            this.m_chkUsersList.MultiColumn = true;
            this.m_chkUsersList.Name = "m_chkUsersList";
            this.m_chkUsersList.Size = new System.Drawing.Size(400, 211);
            this.m_chkUsersList.TabIndex = 61;
            // 
            // m_chkEdit
            // 
            this.m_chkEdit.Location = new System.Drawing.Point(28, 12);
            this.m_chkEdit.Name = "m_chkEdit";
            this.m_chkEdit.Properties.AllowGrayed = true;
            this.m_chkEdit.Properties.Caption = "";
            this.m_chkEdit.Size = new System.Drawing.Size(75, 19);
            this.m_chkEdit.TabIndex = 62;
            // 
            // CtrlSharing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_chkEdit);
            this.Controls.Add(this.m_chkUsersList);
            this.Name = "CtrlSharing";
            this.Size = new System.Drawing.Size(451, 276);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkUsersList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
