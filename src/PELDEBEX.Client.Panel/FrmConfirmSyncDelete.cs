/*
 * Shows a dialog that lists roster members in a checkbox-selection grid, with every row checked at
 * the start. Each row shows a company or contact icon, based on the member's entity type. The
 * constructor sets the theme, events and localized texts before it binds the list and selects all
 * rows. On Yes, the ids of the checked rows are appended to SelectedIds and the dialog closes with
 * OK. On Cancel it closes with Cancel and adds nothing. The language handler is attached in the
 * constructor and detached in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public partial class FrmConfirmSyncDelete : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created empty in the constructor and filled only by the Yes handler, so callers should
        /// read it after an OK result.
        /// </summary>
        private readonly IList<Guid> _selectedIds;
        private string rosterName;
        public IList<Guid> SelectedIds => _selectedIds;
        public FrmConfirmSyncDelete(IList<RosterMember> rosterMembers, string rosterName)
        {
            InitializeComponent();
            this.rosterName = rosterName;
            SetGridViewTheme();
            SetRepositoryItemTheme();
            InitEvent();
            SetLanguageStringTable();
            // The data source must be set before SelectAll, so that there are rows to check.
            this.gridControl.DataSource = rosterMembers;
            this.m_gridView.SelectAll();
            _selectedIds = new List<Guid>();
        }
        private void SetGridViewTheme()
        {
            this.m_gridView.OptionsLayout.StoreDataSettings = false;
            this.gridView1.OptionsLayout.StoreDataSettings = false;
            // Builds the form icon from the Sync image.
            this.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Sync]);
            repositoryItemStyleController.SmallImages = ControlIconList.ImageList;
            // Each item's value equals its image index, so the Company and Contact values given to
            // the unbound column show as their icons with no text.
            repositoryItemStyleController.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Company,ControlIconList.Company),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Contact,ControlIconList.Contact)
            });
        }
        private void InitEvent()
        {
            LanguageService.LanguageChanged += OnLanguangChanged;

            this.sureBtn.Click += OnSureBtnClick;
            this.cancelBtn.Click += OnCancelBtnClick;
            this.m_gridView.CustomUnboundColumnData += OnCustomUnboundColumnData;
        }
        /// <summary>
        /// Gives the unbound icon column a value for each row. A row that is not a RosterMember, or
        /// whose entity type is neither Company nor Contact, gets no value and its cell stays
        /// blank.
        /// </summary>
        private void OnCustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == this.columnChecked && e.IsGetData)
            {
                if (!(e.Row is RosterMember member))
                {
                    return;
                }
                if (member.EntityType == ServerCluster.Object.EntityType.Company)
                {
                    e.Value = ControlIconList.Company;
                }
                else if (member.EntityType == ServerCluster.Object.EntityType.Contact)
                {
                    e.Value = ControlIconList.Contact;
                }
            }
        }
        private void OnSureBtnClick(object sender, EventArgs e)
        {
            // In CheckBoxRowSelect mode the selected row handles are the checked rows, so
            // unchecked members are left out of SelectedIds.
            var selectRowIndexs = this.m_gridView.GetSelectedRows();
            foreach (var rowIndex in selectRowIndexs)
            {
                if (m_gridView.GetRow(rowIndex) is RosterMember rosterMember)
                {
                    this.SelectedIds.Add(rosterMember.Id);
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        private void OnCancelBtnClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        private void OnLanguangChanged(object sender, string language)
        {
            // The language event may be raised on another thread, so the update is queued to the
            // UI thread with BeginInvoke.
            if (base.InvokeRequired)
            {
                BeginInvoke(new Action(SetLanguageStringTable));
            }
            else
            {
                this.SetLanguageStringTable();
            }
        }
        private void SetLanguageStringTable()
        {
            // Texts are set on construction and again whenever the language changes.
            this.Text = LanguageService.GetString(LanguageConst.ConfirmSyncRoster);
            this.columnName.Caption = LanguageService.GetString(LanguageConst.Select);
            this.tipsLb.Text = LanguageService.GetString(LanguageConst.ConfirmSyncRosterDes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching the handler stops the language service from keeping this form alive
                // and calling it after disposal.
                LanguageService.LanguageChanged -= OnLanguangChanged;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
