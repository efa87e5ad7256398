/*
 * Shows a gathering's attendees in a read-only grid, and lets the user open the focused attendee's
 * company or contact or export the grid to an Excel file. The constructor runs in a fixed order:
 * designer controls first, then icons and captions, then data binding, then event wiring, because
 * each later step uses controls created by InitializeComponent. The grid reads m_bdsAttendees,
 * which exposes the Attendees list of whatever object sits in m_bdsEntity; OnLoading puts an empty
 * Gathering there. Both toolbar buttons go through one click handler that shows a wait cursor. The
 * icon column is unbound, and the grid view fills it per row from the attendee's entity type.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Extension;
using ShellUtils = PELDEBEX.Client.Framework.Main.Shell.Types.Utils;

namespace PELDEBEX.Client.Panel
{
    [Module("Gathering.Modules.Previewer", AllowMultipleInstances = true)]
    public sealed partial class CtrlGatheringPreviewer : CtrlGatheringPreviewerBase
    {
        #region Operations
        /// <summary>
        /// The logger is named after the declaring type, which is found by reflection, so log
        /// entries from this panel carry its class name.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        public CtrlGatheringPreviewer()
        {
            InitializeComponent();

            SetupUI();
            InitializeData();
            InitializeEvents();
        }

        private void SetupUI()
        {
            SuspendLayout();
            barManager.Images = ControlIconList.ImageList;
            btnFindEntity.ImageIndex = ControlIconList.FindEntity;
            btnExportToExcel.ImageIndex = ControlIconList.Excel;
            cboType.SmallImages = ControlIconList.ImageList;
            // Each item's value and image index are the same icon index, so an integer written
            // into m_colIcon, such as ControlIconList.Company, shows the matching icon through
            // cboType.
            cboType.Items.AddRange(new ImageComboBoxItem[]
            {
                new ImageComboBoxItem(string.Empty, ControlIconList.Company, ControlIconList.Company),
                new ImageComboBoxItem(string.Empty, ControlIconList.Contact, ControlIconList.Contact),
            });
            // Keeps data settings out of layouts the view saves or restores, so only the visual
            // layout is stored.
            m_gridView.OptionsLayout.StoreDataSettings = false;

            ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeData()
        {
            // This is a nested binding: m_bdsAttendees follows the current object of m_bdsEntity
            // and lists its Attendees. Replacing m_bdsEntity.DataSource changes the rows without
            // rebinding the grid.
            this.m_bdsAttendees.DataSource = this.m_bdsEntity;
            this.m_bdsAttendees.DataMember = nameof(Gathering.Attendees);
            this.m_gridControl.DataSource = this.m_bdsAttendees;
        }

        private void InitializeEvents()
        {
            btnFindEntity.ItemClick += BarItem_ItemClick;
            btnExportToExcel.ItemClick += BarItem_ItemClick;
            // m_colIcon is an unbound integer column whose field name is not a member of the
            // attendee, so this handler is its only source of values.
            m_gridView.CustomUnboundColumnData += MGridView_CustomUnboundColumnData;
        }
        #endregion

        #region Properties

        protected override IEntityDB<Gathering, GatheringListView> EntityDB
        {
            get { return ServerProvider.Server.GatheringDB; }
        }

        protected override string EntityName
        {
            get { return ItemName.Gathering; }
        }

        protected override string EntityNamePlural => ItemName.GatheringPlural;
        #endregion

        #region Override Methods

        protected override void OnLoading()
        {
            base.OnLoading();

            // Gives the nested attendee binding an object to read Attendees from.
            this.m_bdsEntity.DataSource = new Gathering();
        }

        protected override void Reset()
        {
            base.Reset();

            // The toolbar search control has the grid as its client, so the view's find filter and
            // the box's text are both cleared; this leaves neither holding the previous search.
            this.m_gridView.ApplyFindFilter(null);
            fileEditItem.EditValue = null;
        }

        #endregion

        #region Event

        private void BarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The previous cursor is restored in the finally block, even if the action throws.
            var currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (e.Item == btnFindEntity)
                {
                    FindDetailInformation();
                }
                else if (e.Item == btnExportToExcel)
                {
                    ExportToExcel();
                }
            }
            finally
            {
                Cursor.Current = currCursor;
            }
        }

        private void FindDetailInformation()
        {
            var attendee = this.m_gridView.GetFocusedRow() as GatheringAttendee;
            // Nothing happens when no row is focused, for example when the grid is empty.
            if (attendee == null) return;

            // The attendee's type is converted by its name, so a name that EntityType does not
            // define makes Enum.Parse throw.
            var entity = new Entity((EntityType)Enum.Parse(typeof(EntityType), attendee.EntityType.ToString()), attendee.EntityId);
            SelectEntity(entity);
        }

        private void ExportToExcel()
        {
            // If the entity has no usable name, the dialog keeps its previous FileName: the
            // designer's "file" at first, and later the last path chosen.
            if (!string.IsNullOrWhiteSpace(this.Entity?.Name))
            {
                this.SaveFileDialog.FileName = this.Entity?.Name;
            }

            // Cancelling the dialog does nothing. Any exception during export is logged and then
            // shown as a file-access error, and the panel stays usable.
            if (this.SaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.m_gridView.ExportToXls(this.SaveFileDialog.FileName);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "ExportToExcel");
                    PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageItem.M_FILE_CANNOT_ACCESS), LanguageService.GetString(LanguageItem.M_TITLE_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void SelectEntity(Entity entity)
        {
            // get EntityItem
            var entityItem = CommonDB.GetEntityItem(entity) as IEntityItem;

            // If the lookup returns null, or an object that is not an IEntityItem, the user gets a
            // warning and no navigation happens.
            if (entityItem == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageItem.M_WARNING_ITEM_NOT_EXIST), LanguageService.GetString(LanguageItem.M_TITLE_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The navigation bar item for the entity's type is shown first. The select request is
            // then sent with the found item as a one-element array.
            var args = new SelectItemsArgs(entity.EntityType, new IEntityItem[] { entityItem });

            //show panel
            Actions.PerformAction(Actions.SHOW_NAVBAR_ITEM, Actions.EARLY, this, new ShowNavBarItemArgs(ShellUtils.ConvertEntityType(entity.EntityType)));
            // select item
            Actions.PerformAction(Actions.SELECT_DATA_ENTITY, Actions.DEFAULT, this, args);
        }

        private void MGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads of m_colIcon are handled. Writes and other columns are ignored.
            if (e.Column == this.m_colIcon && e.IsGetData)
            {
                var attendee = e.Row as GatheringAttendee;
                if (attendee == null) return;

                // Company and Contact map to their icons. Any other type leaves Value unset, so
                // the cell shows no icon.
                if (attendee.EntityType == EntityType.Company)
                {
                    e.Value = ControlIconList.Company;
                }
                else if (attendee.EntityType == EntityType.Contact)
                {
                    e.Value = ControlIconList.Contact;
                }
            }
        }
        #endregion

        #region ChangeLanguage
        /// <summary>
        /// Captions are read again from the language service whenever the language changes. Both
        /// share-capital captions use the same format string, filled with a localized "shareholder"
        /// or "commissaire". Hidden columns and the caption-less icon column keep their designer
        /// text.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            this.m_colFirstname.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_FIRST_NAME);
            this.m_colTitle.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_TITLE);
            this.m_colShareholder.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_SHARE_CAPITAL, LanguageService.GetString(LanguageItem.M_SHAREHOLDER));
            this.m_colCreatedDate.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_AGE);
            this.m_colFullname.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_FULL_NAME_SHORT);
            this.m_colOwner.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_SHARE_CAPITAL, LanguageService.GetString(LanguageItem.M_COMMISSAIRE));
            this.m_colModifiedBy.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_AGE);
            this.m_colOwnerQty.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_POWER_COMPANY);
            this.m_colModifiedDate.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_MODIFIED_BY);
            this.m_colShareholderQty.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_AMOUNT);
            this.m_colAmount.Caption = LanguageService.GetString(LanguageItem.M_GRID_COLUMN_AMOUNT);
        }
        #endregion
        
    }
}
