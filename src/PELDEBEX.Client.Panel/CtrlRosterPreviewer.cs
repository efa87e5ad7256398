/*
 * Shows the members of one roster in a read-only grid, with a toolbar to export the grid to Excel,
 * jump to the focused member's company or contact, open three custom reports for the roster, and
 * search the grid. The constructor builds the designer controls, sets icons and captions, binds
 * the grid to bdsMembers and wires the buttons. OnLoading binds an empty roster and OnLoaded
 * rebinds to the loaded entity's members. A NavItemBeforeShow action stores an id in m_envIdArgs,
 * which FindEnvId uses after the next load to focus the matching row and then discards. Two grid
 * events fill the icon column and turn address lists into text.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Extensions.Logging;
using RosterReportWindows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using EventArgs = System.EventArgs;
using ShellUtils = PELDEBEX.Client.Framework.Main.Shell.Types.Utils;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    [Module("Roster.Modules.Previewer", AllowMultipleInstances = true)]
    public sealed partial class CtrlRosterPreviewer: CtrlRosterPreviewerBase
    {
        #region Members
        /// <summary>
        /// In a static field initializer GetCurrentMethod returns the type initializer, so
        /// DeclaringType is this class and one logger is shared by all instances.
        /// </summary>
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Id args from the last NavItemBeforeShow action, held until FindEnvId uses them after a
        /// load; null when none are pending.
        /// </summary>
        private IdEventArgs m_envIdArgs;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls it
        /// creates.
        /// </summary>
        public CtrlRosterPreviewer()
        {
            InitializeComponent();
            InitializeLayout();
            InitializeBinding();
            RegisterEventHandlers();
        }

        #region Initalization
        private void InitializeLayout()
        {
            // Suspend
            SuspendLayout();

            // Events
            m_gridView.OptionsLayout.StoreDataSettings = false;

            // The ImageIndex values set below index into this shared list.
            m_barManager.Images = ControlIconList.ImageList;
            btnExport.ImageIndex = ControlIconList.Excel;
            btnFindEntity.ImageIndex = ControlIconList.FindEntity;
            btnContactInfoPrint.ImageIndex = ControlIconList.Report;
            btnCompanyInfoPrint.ImageIndex = ControlIconList.Report;
            btnInvoicePrint.ImageIndex = ControlIconList.Report;
            subReport.ImageIndex = ControlIconList.Report;

            repEntityTypeImageCombo.SmallImages = ControlIconList.ImageList;
            // Each item's value equals its image index, matching the ints that
            // m_gridView_CustomUnboundColumnData puts in the EntityType column; the empty captions
            // leave only the icon visible.
            repEntityTypeImageCombo.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Company, ControlIconList.Company),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ControlIconList.Contact, ControlIconList.Contact)
            });

            // Settings
            ChangeUILanguage();

            // Resume
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeBinding()
        {
            // The members source takes the shown roster's Members list in OnLoading and OnLoaded (under Mono a source
            // chained to the entity source by DataMember shows no rows); its item type gives the grid its columns.
            bdsMembers.DataSource = typeof(RosterMember);
            // The grid is bound to the BindingSource rather than to a list, so OnLoading and
            // OnLoaded only have to swap bdsMembers.DataSource to refresh the rows.
            m_gridControl.DataSource = this.bdsMembers;
        }

        private void RegisterEventHandlers()
        {
            // All five buttons share one handler, which dispatches on the clicked item.
            btnExport.ItemClick += BarButtonItem_ItemClick;
            btnFindEntity.ItemClick += BarButtonItem_ItemClick;
            btnContactInfoPrint.ItemClick += BarButtonItem_ItemClick;
            btnInvoicePrint.ItemClick += BarButtonItem_ItemClick;
            btnCompanyInfoPrint.ItemClick += BarButtonItem_ItemClick;
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            // Adds the before-show navigation action to the handlers the base registers.
            AddSupportedAction(ActionConst.NavItemBeforeShow, BeforeNavItemShow, false);
        }
        #endregion

        #region Events handler
        private void BarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The previous cursor is saved so the finally block restores it even when the chosen
            // action throws.
            Cursor tmpCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                // Items are compared by reference; an item with no branch below does nothing.
                if (e.Item == btnExport)
                {
                    Export();
                }
                else if (e.Item == btnFindEntity)
                {
                    this.FindEntity();
                }
                else if (e.Item == btnContactInfoPrint)
                {
                    OnContactInfoPrint();
                }
                else if (e.Item == btnCompanyInfoPrint)
                {
                    OnCompanyInfoPrint();
                }
                else if (e.Item == btnInvoicePrint)
                {
                    OnInvoicePrint();
                }
            }
            finally
            {
                Cursor.Current = tmpCursor;
            }
        }

        private void OnCompanyInfoPrint()
        {
            // With no roster loaded, nothing happens; otherwise the whole roster is passed with
            // the report kind, as in the two sibling print handlers.
            if (Entity == null)
            {
                return;
            }

            CustomReportWindowCache.ShowCustomReport(new CustomReportArgs(this.Entity, CustomReportRosterType.Company), false);
        }

        private void OnInvoicePrint()
        {
            if (Entity == null)
            {
                return;
            }

            CustomReportWindowCache.ShowCustomReport(new CustomReportArgs(this.Entity, CustomReportRosterType.Invoice), false);
        }

        private void OnContactInfoPrint()
        {
            if (Entity == null)
            {
                return;
            }

            CustomReportWindowCache.ShowCustomReport(new CustomReportArgs(this.Entity, CustomReportRosterType.Contact), false);
        }

        private void FindEntity()
        {
            // Returns when no row is focused or the focused row is not a RosterMember, for example
            // when the grid is empty.
            if (!(this.m_gridView.GetFocusedRow() is RosterMember member))
            {
                return;
            }
            // The member's type is converted by name through ToString and Enum.Parse, which throws
            // if that name is not a member of EntityType.
            Entity entity = new Entity((EntityType)Enum.Parse(typeof(EntityType), member.EntityType.ToString()), member.EntityId);
            OnFindEntity(entity);
        }

        private void OnFindEntity(Entity entity)
        {
            IEntityItem entityItem = CommonDB.GetEntityItem(entity);

            // A null item is reported with a warning box and the navigation is skipped.
            if (entityItem == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(General.MessageEntityArchived), LanguageService.GetString(General.MessageEntityNotExist), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SelectItemsArgs args = new SelectItemsArgs(entity.EntityType, new[] { entityItem });

            // The nav bar item for the converted type is requested first, then the one-item
            // selection is sent to the remote message subscriber.
            Actions.PerformAction(ActionConst.NavItemAdd, "NavBarService", this, new ShowNavBarItemArgs(ShellUtils.ConvertEntityType(entity.EntityType)));
            Actions.PerformAction(ActionConst.SelectItems, FormActions.RemoteMessageSubscriber, this, args);
        }

        private void Export()
        {
            // A non-blank roster name becomes the suggested file name; otherwise the dialog keeps
            // its last name, starting with the designer default.
            if (!string.IsNullOrWhiteSpace(Entity?.Name))
            {
                saveFileDialog1.FileName = Entity.Name;
            }

            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // A failed export is logged and shown in a message box, so the control stays
                    // usable.
                    m_gridView.ExportToXls(saveFileDialog1.FileName);               
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "Error exporting to Excel.");
                    PELDEBEXMessageBox.Show(Language.LanguageService.GetString(General.MessageEntityFailedExport),
                                       Language.LanguageService.GetString(UITerms.ErrorLabel), 
                                       MessageBoxButtons.OK, 
                                       MessageBoxIcon.Information, 
                                       MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion

        #region Abstract Instance Method Implementations (CtrlEntity)
        protected override IEntityDB<Roster, RosterListView> EntityDB => ServerProvider.Server.RosterDB;

        protected override string EntityName => ItemName.Roster;

        protected override string EntityNamePlural => ItemName.RosterPlural;

        /// <summary>
        /// Loads the roster through GetNonExtraFields on the same RosterDB that EntityDB returns.
        /// </summary>
        protected override Roster GetEntity(Guid id) => ServerProvider.Server.RosterDB.GetNonExtraFields(id);

        protected override void OnLoading()
        {
            base.OnLoading();
            // Binding a new, empty roster keeps both sources typed and the grid empty until
            // OnLoaded supplies the real members.
            var roster = new Roster();
            m_bdsEntity.DataSource = roster;
            bdsMembers.DataSource = roster.Members;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // When the load yields no entity, the empty roster from OnLoading stays bound and any
            // pending m_envIdArgs is kept for a later load.
            if (Entity != null)
            {
                bdsMembers.DataSource = Entity.Members;
                FindEnvId();
            }
        }

        protected override void Reset()
        {
            base.Reset();

            // Reset search box.
            m_gridView.ApplyFindFilter(null);
            // Clearing both the find filter and the search box stops a newly loaded roster from
            // being filtered by the previous search.
            this.editSearch.EditValue = null;
        }
        #endregion

        #region Private Methods (CtrlRosterPreviewer)
        private EventArgs BeforeNavItemShow(string action, object sender, EventArgs e)
        {
            // Only IdEventArgs are recorded, replacing any pending args; every call returns
            // EventArgs.Empty.
            IdEventArgs args = e as IdEventArgs;
            if (args == null)
            {
                return EventArgs.Empty;
            }

            m_envIdArgs = args;

            return EventArgs.Empty;
        }

        private void FindEnvId()
        {
            if (m_envIdArgs == null)
            {
                return;
            }

            // Select the row
            int rowHandle = m_gridView.LocateByValue("Id", m_envIdArgs.Id);
            // int.MinValue is the handle LocateByValue returns when no row's Id matches, and in
            // that case the focus is left as it is.
            if (rowHandle != int.MinValue)
            {
                m_gridView.ClearSelection();
                m_gridView.FocusedRowHandle = rowHandle;
                m_gridView.SelectRow(rowHandle);
                m_gridView.Focus();
            }

            // Cleared whether or not a row matched, so a stored id applies to one load only.
            m_envIdArgs = null;
        }
        #endregion

        #region Event
        private void m_gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {   
            // Only reads of the unbound icon column are handled; the column is not editable.
            if (e.Column == colEntityType && e.IsGetData)
            {
                RosterMember member = e.Row as RosterMember;
                if (member == null)
                {
                    return;
                }

                // Company and Contact map to their image indexes; a member of any other type gets
                // no value and so shows no icon.
                if (member.EntityType == EntityType.Company)
                {
                    e.Value = ControlIconList.Company;
                    return;
                }

                if (member.EntityType == EntityType.Contact)
                {
                    e.Value = ControlIconList.Contact;
                }

            }
        }

        private void m_gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colAddress)
            {
                // Values that are not an IList<PostAddress> keep their default text.
                if (!(e.Value is IList<PostAddress> postAddresses))
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();

                foreach (var item in postAddresses)
                {
                    // Each address is written as its label, a colon, its ToString text and ";\n",
                    // so one grid cell shows every address on separate lines.
                    sb.Append($"{item.Label}:{item};\n");
                }

                // Dropping the last two characters removes the trailing ";\n": addresses labelled
                // Home and Work become "Home:A;\nWork:B"; an empty list gives an empty string.
                e.DisplayText = sb.Length > 0 ? sb.ToString(0, sb.Length - 2) : sb.ToString();
            }
        }
        #endregion

        #region Language
        /// <summary>
        /// Replaces the designer placeholder captions on the columns, report menu items and toolbar
        /// buttons with strings from LanguageService each time the language changes.
        /// </summary>
        protected override void OnLanguageChanged()
        {

            // Column headers
            colCompany.Caption = LanguageService.GetString(Roster.Grid.CompanyName);
            colCountry.Caption = LanguageService.GetString(Roster.Grid.Country);
            colCity.Caption = LanguageService.GetString(Roster.Grid.RspCity);
            colApplicableOfficeCodes.Caption = LanguageService.GetString(Roster.Grid.ApplColCodes);
            colAccountManagerCode.Caption = LanguageService.GetString(Roster.Grid.AccMgrCode);
            colAddress.Caption = LanguageService.GetString(Roster.Grid.Address);
            colTelephone.Caption = LanguageService.GetString(Roster.Grid.Telephone);

            // Menus
            btnContactInfoPrint.Caption = LanguageService.GetString(Roster.Menu.ContactInfoPrint);
            btnInvoicePrint.Caption = LanguageService.GetString(Roster.Menu.InvoicePrint);
            btnCompanyInfoPrint.Caption = LanguageService.GetString(Roster.Menu.CompanyInfoPrint);

            // Toolbar button captions
            btnExport.Caption = LanguageService.GetString(Roster.BarButton.Export);
            btnFindEntity.Caption = LanguageService.GetString(Roster.BarButton.FindCompanies);
        }

        #endregion
    }
}
