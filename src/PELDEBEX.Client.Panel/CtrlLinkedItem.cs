/*
 * Shows the entities linked to an owner entity in a multi-select grid, lets the user open them,
 * locate them in their owning panel, or remove the links. The constructor builds the controls,
 * applies icons, sort order and captions, sets the column field names, and only then wires the
 * event handlers. Data arrives through Bind as a BindingSource whose rows are EntityView objects.
 * Every user action turns grid row handles into EntityView rows through GetEntityView and sends
 * them to Edit, Find or Delete. Edit and Find open screens by posting Actions messages. Delete
 * removes relations on the server, grouped by item type. The context menu's enabled state is
 * recomputed in BeforePopup from the selection count and PermissionDB, and the Delete key reads
 * that same state.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Common = PELDEBEX.Library.FormLibrary.Common;
using DockStyle = System.Windows.Forms.DockStyle;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// User control that lists linked items and routes open, find and remove commands; the host
    /// supplies rows through the Bind override.
    /// </summary>
    public class CtrlLinkedItem : CtrlLinkedItemBase
    {
        #region Variables

        /// <summary>
        /// Backing field for Caption; it stays null until a caption is assigned, and
        /// OnLanguageChanged then shows a localized fallback label instead.
        /// </summary>
        private string lCaption;

        /// <summary>
        /// Owner used only as the subject of PermissionDB.IsAuthorized when the popup menu decides
        /// which commands to enable.
        /// </summary>
        private IOwnerItem m_ownerItem;
        /// <summary>
        /// Owns barManager1 and pmnEntity, which are constructed with it, so disposing it in
        /// Dispose releases both.
        /// </summary>
        private IContainer components = null;
        private GridControl grcMain;
        private GridView m_grvMain;
        /// <summary>
        /// Unbound picture column; its images come from GridView_CustomUnboundColumnData rather
        /// than from a row property.
        /// </summary>
        private GridColumn gvcItemType;
        private RepositoryItemPictureEdit m_repPictureEdit;
        private GridColumn gvcName;
        /// <summary>
        /// Default sort column, set to descending in ConfigSetProperties, so the newest links are
        /// listed first.
        /// </summary>
        private GridColumn DateCreated;
        /// <summary>
        /// Hosts m_repBtnRemove, the per-row remove button.
        /// </summary>
        private GridColumn gvcAction;
        /// <summary>
        /// Hosts m_repBtnEdit, the per-row open button.
        /// </summary>
        private GridColumn gvcLink;
        /// <summary>
        /// Hosts m_repBtnFind, the per-row find button.
        /// </summary>
        private GridColumn ObjectId;
        private GridColumn From;
        private LabelControl lbl_Caption;
        /// <summary>
        /// Manages the three menu items; both of its bars are hidden, so the items appear only
        /// through pmnEntity.
        /// </summary>
        private BarManager barManager1;
        private Bar Bar2;
        private Bar bsbStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem m_mnh_Edit;
        private BarButtonItem m_mnh_Find;
        private BarButtonItem m_mnh_Delete;
        /// <summary>
        /// Context menu shown on right mouse-up over the grid; its items are enabled in
        /// Control_BeforePopup each time it opens.
        /// </summary>
        private PopupMenu pmnEntity;
        private RepositoryItemButtonEdit m_repBtnEdit;
        private RepositoryItemButtonEdit m_repBtnFind;
        private RepositoryItemButtonEdit m_repBtnRemove;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters: each later step touches controls created by InitializeComponent, and
        /// handlers are attached only after the controls are fully configured.
        /// </summary>
        public CtrlLinkedItem()
        {
            InitializeComponent();
            ConfigSetProperties();
            SetColumnFieldNames();
            EventBind();
        }

        #endregion

        #region Override

        /// <summary>
        /// Set by the host; the getter is private because it is read only for the permission checks
        /// in Control_BeforePopup.
        /// </summary>
        public IOwnerItem OwnerItem
        {
            private get { return m_ownerItem; }
            set { m_ownerItem = value; }
        }

        private Entity m_entity;

        /// <summary>
        /// Left side of every relation that Delete removes on the server; it must be set before
        /// rows can be removed.
        /// </summary>
        public Entity Entity
        {
            private get { return m_entity; }
            set { m_entity = value; }
        }

        /// <summary>
        /// Stores every value, but the label changes only for non-blank text; for example, setting
        /// "" leaves the label as it was, yet a later OnLanguageChanged shows "" because its
        /// fallback applies only to null.
        /// </summary>
        public string Caption
        {
            private get
            {
                return lCaption;
            }
            set
            {
                lCaption = value;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    lbl_Caption.Text = value;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Bind control events
        /// </summary>
        private void EventBind()
        {
            // Menu enablement is computed just before the menu shows, so it always reflects the
            // current selection and permissions.
            pmnEntity.BeforePopup += Control_BeforePopup;
            // Feeds the unbound item-type icon column.
            m_grvMain.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
            m_grvMain.DoubleClick += GridView_DoubleClick;
            // Hooked on the GridControl itself; the mouse location is in grid coordinates, which
            // is what CalcHitInfo expects.
            grcMain.MouseUp += panelControl_MouseUp;
            m_grvMain.KeyDown += GridView_KeyDown;
            m_mnh_Edit.ItemClick += MnhEdit_ItemClick;
            m_mnh_Find.ItemClick += MnhFind_ItemClick;
            m_mnh_Delete.ItemClick += MnhDelete_ItemClick;
            m_repBtnEdit.ButtonClick += RepBtnEdit_Click;
            m_repBtnFind.ButtonClick += RepBtnFind_Click;
            m_repBtnRemove.ButtonClick += RepBtnDelete_Click;
        }

        /// <summary>
        /// Custom Column Data Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Rows that are not EntityView get no icon.
            var _entityView = e.Row as EntityView;
            if (_entityView == null) return;

            // Only reads are served; the column is read-only, so set requests are ignored.
            if (e.Column == gvcItemType && e.IsGetData)
            {
                // Maps the entity type to an index in the shared ControlIconList image list, which
                // also supplies the menu icons.
                var _iconIndex = Common.GetItemTypeIconIndex(_entityView.Type);
                e.Value = ControlIconList.ImageList.Images[_iconIndex];
            }
        }

        /// <summary>
        /// Display PopupMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Right clicks on column headers are skipped, so they don't open this menu; clicks
            // over empty space still do, and BeforePopup then disables every item.
            if (e.Button != MouseButtons.Right) return;
            GridHitInfo _hitInfo = m_grvMain.CalcHitInfo(e.Location);
            if (_hitInfo.InColumnPanel) return;

            // Cursor.Position is in screen coordinates, which ShowPopup needs; e.Location would be
            // relative to the grid.
            pmnEntity.ShowPopup(Cursor.Position);
        }

        /// <summary>
        /// Double Click to edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // Edit
            EntityView _selectView = GetEntityView(m_grvMain.FocusedRowHandle);

            // A focused handle that has no EntityView row yields null, which Edit ignores.
            Edit(_selectView);
        }

        /// <summary>
        /// KeyDown Event handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens every selected row (MultiSelect is on) through the list overload, so the
            // many-items warning applies.
            if (e.KeyCode == Keys.Return)
            {
                // Edit
                var _entityViews = m_grvMain.GetSelectedRows().Select(GetEntityView).ToList();

                // An empty selection produces an empty list, and the loop in Edit then does
                // nothing.
                Edit(_entityViews);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                var _selectItems = m_grvMain.GetSelectedRows().Select(GetEntityView).ToList();

                // Reuses the popup's Delete enabled flag, which holds whatever the last popup set,
                // or its initial value if the menu has never been opened.
                if (m_mnh_Delete.Enabled)
                {
                    Delete(_selectItems);
                }
            }
        }

        /// <summary>
        /// Popup Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_BeforePopup(object sender, CancelEventArgs e)
        {
            // Batches the three Enabled changes into one repaint; the finally block ensures
            // EndUpdate also runs after the early return for an empty selection.
            barManager1.BeginUpdate();

            try
            {
                #region handle enable

                // With nothing selected every command is off, because every handler works on
                // selected or focused rows.
                if (m_grvMain.SelectedRowsCount == 0)
                {
                    // All Disabled
                    m_mnh_Delete.Enabled = m_mnh_Find.Enabled = m_mnh_Edit.Enabled = false;
                    return;
                }
                // Find acts only on the focused row, so it is offered only when exactly one row is
                // selected.
                if (m_grvMain.SelectedRowsCount == 1)
                {
                    // Single
                    m_mnh_Find.Enabled = true;
                    // Opening needs at least ReadOnly rights on the owner, while removing a link
                    // needs Admin.
                    m_mnh_Edit.Enabled = PermissionDB.IsAuthorized(OwnerItem, AccessRight.ReadOnly);
                    m_mnh_Delete.Enabled = PermissionDB.IsAuthorized(OwnerItem, AccessRight.Admin);
                }
                else
                {
                    // Multi
                    m_mnh_Find.Enabled = false;
                    // Same rules as the single-row case, applied to the whole selection.
                    m_mnh_Edit.Enabled = PermissionDB.IsAuthorized(OwnerItem, AccessRight.ReadOnly);
                    m_mnh_Delete.Enabled = PermissionDB.IsAuthorized(OwnerItem, AccessRight.Admin);
                }

                #endregion
            }
            finally
            {
                barManager1.EndUpdate();
            }
        }

        /// <summary>
        /// Edit Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnhEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens every selected row and shows the threshold warning when too many are selected.
            var _entityViews = m_grvMain.GetSelectedRows().Select(GetEntityView).ToList();

            Edit(_entityViews);
        }

        /// <summary>
        /// Find Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnhFind_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Find works on one item, taken from the focused row rather than from the selection.
            EntityView _entityView = GetEntityView(m_grvMain.FocusedRowHandle);

            if (_entityView == null) return;

            Find(_entityView);
        }

        /// <summary>
        /// Delete Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnhDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sorting by Type places rows of the same type next to each other; Delete groups them
            // by type in any case.
            var _entityViews = m_grvMain.GetSelectedRows().Select(GetEntityView).OrderBy(v => v.Type).ToList();

            Delete(_entityViews);
        }

        /// <summary>
        /// Delete the relations to the linked items
        /// </summary>
        /// <param name="entityViews"></param>
        private void Delete(IList<EntityView> entityViews)
        {
            // Null or empty input returns before the confirmation dialog, so nothing is shown.
            if (entityViews == null || entityViews.Count == 0) return;

            // Several rows get a generic message; a single row puts its type and name into the
            // text.
            string _message = entityViews.Count > 1
                ? LanguageService.GetString(LanguageConstant.MsgDeleteMuti)
                : LanguageService.GetString(LanguageConstant.MsgDeleteSingle, entityViews[0].Type,
                    entityViews[0].Name);
            string _caption = LanguageService.GetString(LanguageConstant.DeleteConfirmation);
            // Owned by this control; any answer other than Yes cancels and no server call is made.
            if (PELDEBEXMessageBox.Show(this, _message, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                DialogResult.Yes) return;

            // Get unique (Type, Id) pairs using a dictionary
            IDictionary<ItemType, IList<Guid>> _uniquePairs = new Dictionary<ItemType, IList<Guid>>();
            foreach (EntityView _entityView in entityViews)
            {
                // Converts EntityType to ItemType by enum name; Enum.Parse throws
                // ArgumentException for a name that ItemType lacks.
                var _itemType = (ItemType)Enum.Parse(typeof(ItemType), _entityView.Type.ToString());
                if (_uniquePairs.TryGetValue(_itemType, out var _itemIds))
                {
                    _itemIds.Add(_entityView.Id);
                }
                else
                {
                    _itemIds = new List<Guid>() { _entityView.Id };
                    _uniquePairs.Add(_itemType, _itemIds);
                }
            }

            // One call per item type removes all links of that type from Entity.
            foreach (KeyValuePair<ItemType, IList<Guid>> _pair in _uniquePairs)
            {
                ServerProvider.Server.RelationDB.Delete(Entity, _pair.Key, _pair.Value);
            }
        }

        /// <summary>
        /// Find Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepBtnFind_Click(object sender, EventArgs e)
        {
            // Find
            EntityView _entityView = GetEntityView(m_grvMain.FocusedRowHandle);

            // Ignores clicks when the focused handle has no EntityView row.
            if (_entityView == null) return;

            Find(_entityView);
        }

        /// <summary>
        /// Edit Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepBtnEdit_Click(object sender, EventArgs e)
        {
            // Edit
            EntityView _entityView = GetEntityView(m_grvMain.FocusedRowHandle);

            // The per-row button opens only the focused row, without the multi-item warning.
            if (_entityView == null) return;

            Edit(_entityView);
        }

        /// <summary>
        /// Remove Event Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepBtnDelete_Click(object sender, EventArgs e)
        {
            // Delete
            EntityView _entityView = GetEntityView(m_grvMain.FocusedRowHandle);

            // Wrapped in a one-item list so it goes through the same confirmation and grouping as
            // menu deletes.
            if (_entityView == null) return;

            Delete(new List<EntityView> { _entityView });
        }

        #endregion

        #region Privates

        #region Do Actions

        /// <summary>
        /// Find EntityView
        /// </summary>
        /// <param name="entityView"></param>
        private void Find(EntityView entityView)
        {
            // Appointments, gatherings and emails are found through their item relations, by
            // opening the entity they belong to; the business types in the second list open
            // directly; any other type does nothing.
            EntityType _entityType = entityView.Type;
            Guid _entityId = entityView.Id;

            // directly
            List<EntityType> _find = new List<EntityType>();
            _find.Add(EntityType.Appointment);
            _find.Add(EntityType.Gathering);
            _find.Add(EntityType.Email);

            // indirectly
            IList<EntityType> _findRecursive = new List<EntityType>
            {
                EntityType.Contact,
                EntityType.Company,
                EntityType.KnowledgeBaseCategory,
                EntityType.KnowledgeBaseItem,
                EntityType.Case,
                EntityType.Ticket,
                EntityType.Opportunity
            };

            // Direct types: the item itself is shown inside the panel of the entity that owns it.
            if (_find.Contains(_entityType))
            {
                ItemType _itemType = (ItemType)Enum.Parse(typeof(ItemType), _entityType.ToString());
                // The login user's own relations are searched first; shared relations are used
                // only when none are found.
                IList<ItemRelation> _itemRelations = ServerProvider.Server.ItemRelationDB.ListAll(
                    Global.Global.LoginUserId,
                    _itemType, _entityId);
                if (_itemRelations.Count == 0)
                {
                    _itemRelations = ServerProvider.Server.ItemRelationDB.ListAllShared(
                        Global.Global.LoginUserId,
                        _itemType,
                        _entityId);
                }
                // The first relation whose left entity still resolves is opened and selected; for
                // example, if the first owner is gone and the second exists, the second opens; if
                // none resolves or the list is empty, the warning below is shown.
                foreach (ItemRelation _itemRelation in _itemRelations)
                {
                    if (CommonDB.GetEntityItem(new Entity(_itemRelation.LeftType, _itemRelation.LeftId)) != null)
                    {
                        var _item = new Item(_itemType, _entityId);
                        var _entity = new Entity(_itemRelation.LeftType, _itemRelation.LeftId);
                        SetToBusinessPanelControl(_entity, _item);
                        // Returning here skips the deleted-owner warning.
                        return;
                    }
                }

                // relation object has been deleted
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.MsgRelationObjectHasBeenDeleted),
                    LanguageService.GetString(LanguageConstant.CaptionInformation), MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else if (_findRecursive.Contains(_entityType))
            {
                // Remaps types that share a panel: a Case opens as a Ticket and a
                // KnowledgeBaseCategory as a KnowledgeBaseItem, so each type leaving this branch
                // matches one branch of ShowDefinedEntity.
                ItemType _itemType = (ItemType)Enum.Parse(typeof(ItemType), _entityType.ToString());
                // Case -> Ticket
                if (_itemType == ItemType.Case)
                {
                    _itemType = ItemType.Ticket;
                }
                if (_itemType == ItemType.KnowledgeBaseCategory)
                {
                    _itemType = ItemType.KnowledgeBaseItem;
                }
                // Keeps the original entity Id; only the type changes.
                var _item = new Item(_itemType, _entityId);
                ShowDefinedEntity(_item);
            }
        }

        /// <summary>
        /// Show Node on Navigation Bar
        /// </summary>
        /// <param name="item"></param>
        private void ShowDefinedEntity(Item item)
        {
            // Switches the navigation bar first, so that the panel load below targets the matching
            // section.
            var _args = new ShowNavBarItemArgs(PELDEBEX.Client.Framework.Main.Shell.Types.Utils.ConvertEntityType(item.ItemType));
            Actions.PerformAction(Actions.Constants.ActionShowNavBarItem, Actions.Constants.Name, this, _args);

            // Each panel receives just the item Id and loads the item itself.
            var _eventArgs = new IdEventArgs(item.ItemId);
            if (item.ItemType == ItemType.Contact)
            {
                Actions.PerformAction(Actions.Constants.ObjectPanelShowContact,
                    Actions.Constants.ActionLoadBusinessPanelControl, this, _eventArgs);
            }
            else if (item.ItemType == ItemType.Company)
            {
                Actions.PerformAction(Actions.Constants.ObjectPanelShowCompany,
                    Actions.Constants.ActionLoadBusinessPanelControl, this, _eventArgs);
            }
            else if (item.ItemType == ItemType.KnowledgeBaseItem)
            {
                Actions.PerformAction(Actions.Constants.ObjectPanelShowKnowledgeBaseItem,
                    Actions.Constants.ActionLoadBusinessPanelControl, this, _eventArgs);
            }
            else if (item.ItemType == ItemType.Ticket)
            {
                Actions.PerformAction(Actions.Constants.ObjectPanelShowTicket,
                    Actions.Constants.ActionLoadBusinessPanelControl, this, _eventArgs);
            }
            else if (item.ItemType == ItemType.Opportunity)
            {
                Actions.PerformAction(Actions.Constants.ObjectPanelShowOpportunity,
                    Actions.Constants.ActionLoadBusinessPanelControl, this, _eventArgs);
            }
        }

        /// <summary>
        /// Show
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="item"></param>
        private void SetToBusinessPanelControl(Entity entity, Item item = null)
        {
            // Resolves the entity again for the selection arguments; Find has already checked that
            // it exists.
            var _entityItem = CommonDB.GetEntityItem(entity);

            SelectItemsArgs _args;
            // Without an item, only the entity is selected; with one, the arguments also carry the
            // item type and the item to focus inside the entity.
            if (item == null)
            {
                _args = new SelectItemsArgs(entity.EntityType, new IEntityItem[] { _entityItem });
            }
            else
            {
                var _itmeProxy = new List<IEntityItem> { _entityItem };
                _args = new SelectItemsArgs(entity.EntityType, item.ItemType, _itmeProxy, item);
            }

            // The tab is switched before the business panel so that the panel switch lands in the
            // right section.
            ShowNavBarItemArgs _showNavBarItemArgs =
                new ShowNavBarItemArgs(PELDEBEX.Client.Framework.Main.Shell.Types.Utils.ConvertEntityType(entity.EntityType));

            // Switch to related tab
            Actions.PerformAction(Actions.Constants.ActionShowNavBarItem, Actions.Constants.Name, this,
                _showNavBarItemArgs);

            // Switch to related business panel
            Actions.PerformAction(Actions.Constants.LoadObjectsAndSelect, Actions.Constants.ActionSwitchBusinessPanel,
                this, _args);
        }

        /// <summary>
        /// Get Select EntityView
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        private EntityView GetEntityView(int rowHandle)
        {
            // Returns null when the handle yields no row or the row is not an EntityView, so
            // callers null-check the result.
            return m_grvMain.GetRow(rowHandle) as EntityView;
        }

        /// <summary>
        /// Edit SelectedItem
        /// </summary>
        /// <param name="entityViews"></param>
        private void Edit(IList<EntityView> entityViews)
        {
            // Null entries are allowed because the single-item overload skips them.
            if (entityViews == null) return;

            // warn before opening many items
            if (entityViews.Count > ObjectGlobal.OpenItemWarningThreshold)
            {
                var _warningMessage = string.Format(LanguageService.GetString(LanguageConstant.MsgOpenMultiWarning),
                    entityViews.Count, LanguageService.GetString(LanguageConstant.LinkedMultiItem));
                var _caption = LanguageService.GetString(LanguageConstant.WarningPromptCaption);
                // Only an explicit No cancels; otherwise every item is opened.
                if (PELDEBEXMessageBox.Show(_warningMessage, _caption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No) return;
            }

            // Items open one after another in selection order, each through its own action.
            foreach (EntityView _item in entityViews)
            {
                Edit(_item);
            }
        }

        /// <summary>
        /// Edit SelectedItem
        /// </summary>
        /// <param name="entityView"></param>
        private void Edit(EntityView entityView)
        {
            // Chooses the viewer by type; types with no case, and null rows, do nothing.
            if (entityView == null) return;
            switch (entityView.Type)
            {
                case EntityType.Appointment:
                    var _appointmentArgs = new ViewAppointmentArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ActionViewAppointment, Actions.Constants.ActionCalendarPanel,
                        this, _appointmentArgs);
                    break;
                case EntityType.Email:
                    var _emailArgs = new ViewEmailEventArgs(entityView.Id, null);
                    Actions.PerformAction(Actions.Constants.ViewEmailEditor,
                        Actions.Constants.ActionEmailEditorPanel, this,
                        _emailArgs);
                    break;
                case EntityType.Contact:
                    var _contactNavArgs = new IdEventArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ViewContact,
                        Actions.Constants.ActionViewBusinessPanelControl,
                        this, _contactNavArgs);
                    break;
                // Categories and items share the knowledge base viewer.
                case EntityType.KnowledgeBaseCategory:
                case EntityType.KnowledgeBaseItem:
                    var _knowledgeBaseArgs = new IdEventArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ViewKnowledgeBaseItem,
                        Actions.Constants.ActionViewBusinessPanelControl,
                        this, _knowledgeBaseArgs);
                    break;
                case EntityType.Company:
                    var _entityNavArgs = new IdEventArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ViewCompany,
                        Actions.Constants.ActionViewBusinessPanelControl,
                        this, _entityNavArgs);
                    break;
                // Cases open in the ticket viewer, matching the Case-to-Ticket remap in Find.
                case EntityType.Case:
                case EntityType.Ticket:
                    var _ticketArgs = new IdEventArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ViewTicket, Actions.Constants.ActionViewBusinessPanelControl,
                        this, _ticketArgs);
                    break;
                case EntityType.Opportunity:
                    var _opportunityArgs = new IdEventArgs(entityView.Id);
                    Actions.PerformAction(Actions.Constants.ViewOpportunity,
                        Actions.Constants.ActionViewBusinessPanelControl,
                        this, _opportunityArgs);
                    break;
                case EntityType.Gathering:
                    // Gatherings go through the relation-entity module, not through Actions; a
                    // module instance is created for each call and receives the edit command.
                    var _moduleInfo = ModuleInfoCollection.InstanceOf()[ModuleInfoCollection.ModuleName.RelationEntity];
                    var _relationEntity = _moduleInfo.CreateModule(true);
                    _relationEntity.PerformAction(RelationEntityCommands.EditGathering, this,
                        new IdEventArgs(entityView.Id));
                    break;
            }
        }

        #endregion

        #region Do Others

        /// <summary>
        /// Rebinds the grid and focuses handle 0, the first row, so the per-row buttons and Find
        /// have a row to work on straight away.
        /// </summary>
        public override void Bind(BindingSource bindingSource)
        {
            grcMain.DataSource = bindingSource;
            m_grvMain.FocusedRowHandle = 0;
        }

        #endregion

        /// <summary>
        /// Runs once, from the constructor, after InitializeComponent; layout is suspended so these
        /// changes are applied in one pass.
        /// </summary>
        private void ConfigSetProperties()
        {
            SuspendLayout();

            // set columns feature
            m_grvMain.OptionsLayout.StoreDataSettings = false;

            // Set Popmenu image list
            barManager1.Images = ControlIconList.ImageList;
            // Menu icons index into barManager1.Images, which is the same image list assigned just
            // above.
            m_mnh_Edit.ImageIndex = ControlIconList.EditItem;
            m_mnh_Find.ImageIndex = ControlIconList.FindEntity;
            m_mnh_Delete.ImageIndex = ControlIconList.Remove;

            // Buttons[0] exists because InitializeComponent adds exactly one glyph button to each
            // repository button editor.
            m_repBtnEdit.Buttons[0].Image = ControlIconList.ImageList.Images[ControlIconList.Edit];
            m_repBtnFind.Buttons[0].Image = ControlIconList.ImageList.Images[ControlIconList.FindEntity];
            m_repBtnRemove.Buttons[0].Image = ControlIconList.ImageList.Images[ControlIconList.Remove];

            // set default sort column and order
            DateCreated.SortOrder = ColumnSortOrder.Descending;

            gvcItemType.ImageAlignment = StringAlignment.Center;

            // Runs inside the suspended layout, so any text changes are laid out with the rest.
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// From and DateCreated get no FieldName in InitializeComponent, so they stay empty until
        /// this binds them to the row properties.
        /// </summary>
        private void SetColumnFieldNames()
        {
            From.FieldName = "From";
            gvcName.FieldName = "Name";
            DateCreated.FieldName = "DateCreated";
        }

        #endregion

        #region Language & Skin

        /// <summary>
        /// Refreshes every visible string; the label uses the stored Caption unless it is null, in
        /// which case a localized fallback is shown.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            gvcName.Caption = "Name";
            DateCreated.Caption = LanguageService.GetString(LanguageConstant.MsgDateCreated);
            // Only null falls back; a blank stored caption is shown as it is.
            lbl_Caption.Text = Caption ?? LanguageService.GetString(LanguageConstant.Attachment);
            // PopupMenu
            m_mnh_Edit.Caption = LanguageService.GetString(LanguageConstant.MsgOpenInCurrentTab);
            m_mnh_Find.Caption = LanguageService.GetString(LanguageConstant.ToolBarOpenInNewTab);
            m_mnh_Delete.Caption = LanguageService.GetString(LanguageConstant.Delete);
            m_mnh_Edit.Hint = LanguageService.GetString(LanguageConstant.ToolBarOpenInCurrentTab);
            m_mnh_Find.Hint = LanguageService.GetString(LanguageConstant.ToolBarOpenInNewTab);
            m_mnh_Delete.Hint = LanguageService.GetString(LanguageConstant.Delete);

            // The row button tooltips reuse the menu texts, so the button and the menu entry for
            // each command read the same.
            m_repBtnEdit.Buttons[0].ToolTip = LanguageService.GetString(LanguageConstant.MsgOpenInCurrentTab);
            m_repBtnFind.Buttons[0].ToolTip = LanguageService.GetString(LanguageConstant.ToolBarOpenInNewTab);
            m_repBtnRemove.Buttons[0].ToolTip = LanguageService.GetString(LanguageConstant.Delete);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components-owned objects are disposed here; the controls added to Controls are
            // released by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds the grid, the three button columns, the hidden bars and the popup; BeginInit and
        /// EndInit bracket the setup so the DevExpress components apply their properties together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grcMain = new DevExpress.XtraGrid.GridControl();
            this.m_grvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.From = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gvcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvcLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repBtnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ObjectId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repBtnFind = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gvcAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repBtnRemove = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lbl_Caption = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.Bar2 = new DevExpress.XtraBars.Bar();
            this.m_mnh_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnh_Find = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnh_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.bsbStatus = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pmnEntity = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmnEntity)).BeginInit();
            this.SuspendLayout();
            // 
            // grcMain
            // 
            this.grcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grcMain.Location = new System.Drawing.Point(7, 28);
            this.grcMain.MainView = this.m_grvMain;
            this.grcMain.Name = "grcMain";
            this.grcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit,
            this.m_repBtnFind,
            this.m_repBtnEdit,
            this.m_repBtnRemove});
            this.grcMain.Size = new System.Drawing.Size(559, 96);
            this.grcMain.TabIndex = 61;
            this.grcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_grvMain});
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
            this.From,
            this.gvcItemType,
            this.gvcName,
            this.DateCreated,
            this.gvcLink,
            this.ObjectId,
            this.gvcAction});
            this.m_grvMain.GridControl = this.grcMain;
            this.m_grvMain.Name = "m_grvMain";
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            this.m_grvMain.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_grvMain.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // From
            // 
            this.From.Caption = "From";
            this.From.Name = "From";
            // 
            // gvcItemType
            // 
            this.gvcItemType.Caption = " ";
            this.gvcItemType.ColumnEdit = this.m_repPictureEdit;
            this.gvcItemType.FieldName = "TypeImage";
            this.gvcItemType.Name = "ItemType";
            this.gvcItemType.OptionsColumn.AllowEdit = false;
            this.gvcItemType.OptionsColumn.AllowFocus = false;
            this.gvcItemType.OptionsColumn.AllowMove = false;
            this.gvcItemType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gvcItemType.OptionsColumn.FixedWidth = true;
            this.gvcItemType.OptionsColumn.ReadOnly = true;
            this.gvcItemType.OptionsColumn.ShowCaption = false;
            this.gvcItemType.OptionsColumn.TabStop = false;
            this.gvcItemType.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gvcItemType.Visible = true;
            this.gvcItemType.VisibleIndex = 0;
            this.gvcItemType.Width = 26;
            // 
            // m_repPictureEdit
            // 
            this.m_repPictureEdit.Name = "m_repPictureEdit";
            this.m_repPictureEdit.ZoomAccelerationFactor = 1D;
            // 
            // gvcName
            // 
            this.gvcName.Caption = "Name";
            this.gvcName.FieldName = "Name";
            this.gvcName.Name = "Name";
            this.gvcName.OptionsColumn.AllowEdit = false;
            this.gvcName.OptionsColumn.AllowFocus = false;
            this.gvcName.OptionsColumn.AllowMove = false;
            this.gvcName.OptionsColumn.ReadOnly = true;
            this.gvcName.Visible = true;
            this.gvcName.VisibleIndex = 1;
            this.gvcName.Width = 289;
            // 
            // DateCreated
            // 
            this.DateCreated.Caption = "Date Created";
            this.DateCreated.Name = "DateCreated";
            this.DateCreated.OptionsColumn.AllowEdit = false;
            this.DateCreated.OptionsColumn.AllowFocus = false;
            this.DateCreated.OptionsColumn.AllowMove = false;
            this.DateCreated.OptionsColumn.FixedWidth = true;
            this.DateCreated.OptionsColumn.ReadOnly = true;
            this.DateCreated.Visible = true;
            this.DateCreated.VisibleIndex = 2;
            this.DateCreated.Width = 90;
            // 
            // gvcLink
            // 
            this.gvcLink.Caption = "Edit";
            this.gvcLink.ColumnEdit = this.m_repBtnEdit;
            this.gvcLink.Name = "gvcLink";
            this.gvcLink.OptionsColumn.FixedWidth = true;
            this.gvcLink.OptionsColumn.ShowCaption = false;
            this.gvcLink.Visible = true;
            this.gvcLink.VisibleIndex = 3;
            this.gvcLink.Width = 26;
            // 
            // m_repBtnEdit
            // 
            this.m_repBtnEdit.AutoHeight = false;
            this.m_repBtnEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.m_repBtnEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_repBtnEdit.Name = "m_repBtnEdit";
            this.m_repBtnEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ObjectId
            // 
            this.ObjectId.Caption = "Find";
            this.ObjectId.ColumnEdit = this.m_repBtnFind;
            this.ObjectId.Name = "ObjectId";
            this.ObjectId.OptionsColumn.FixedWidth = true;
            this.ObjectId.OptionsColumn.ShowCaption = false;
            this.ObjectId.Visible = true;
            this.ObjectId.VisibleIndex = 4;
            this.ObjectId.Width = 26;
            // 
            // m_repBtnFind
            // 
            this.m_repBtnFind.AutoHeight = false;
            this.m_repBtnFind.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.m_repBtnFind.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_repBtnFind.Name = "m_repBtnFind";
            this.m_repBtnFind.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // gvcAction
            // 
            this.gvcAction.Caption = "Remove";
            this.gvcAction.ColumnEdit = this.m_repBtnRemove;
            this.gvcAction.Name = "gvcAction";
            this.gvcAction.OptionsColumn.FixedWidth = true;
            this.gvcAction.OptionsColumn.ShowCaption = false;
            this.gvcAction.Visible = true;
            this.gvcAction.VisibleIndex = 5;
            this.gvcAction.Width = 26;
            // 
            // m_repBtnRemove
            // 
            this.m_repBtnRemove.AutoHeight = false;
            this.m_repBtnRemove.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.m_repBtnRemove.LookAndFeel.UseDefaultLookAndFeel = false;
            this.m_repBtnRemove.Name = "m_repBtnRemove";
            this.m_repBtnRemove.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lbl_Caption
            // 
            this.lbl_Caption.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_Caption.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_Caption.Appearance.Options.UseFont = true;
            this.lbl_Caption.Appearance.Options.UseForeColor = true;
            this.lbl_Caption.Location = new System.Drawing.Point(12, 9);
            this.lbl_Caption.Name = "lbl_Caption";
            this.lbl_Caption.Size = new System.Drawing.Size(77, 13);
            this.lbl_Caption.TabIndex = 90;
            this.lbl_Caption.Text = "Item(s) Linked:";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.Bar2,
            this.bsbStatus});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnh_Edit,
            this.m_mnh_Find,
            this.m_mnh_Delete});
            this.barManager1.MainMenu = this.Bar2;
            this.barManager1.MaxItemId = 3;
            this.barManager1.StatusBar = this.bsbStatus;
            // 
            // Bar2
            // 
            this.Bar2.BarName = "Main menu";
            this.Bar2.DockCol = 0;
            this.Bar2.DockRow = 0;
            this.Bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.Bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Find),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Delete)});
            this.Bar2.OptionsBar.MultiLine = true;
            this.Bar2.OptionsBar.UseWholeRow = true;
            this.Bar2.Text = "Main menu";
            this.Bar2.Visible = false;
            // 
            // m_mnh_Edit
            // 
            this.m_mnh_Edit.Caption = "Edit";
            this.m_mnh_Edit.Id = 0;
            this.m_mnh_Edit.Name = "m_mnh_Edit";
            // 
            // m_mnh_Find
            // 
            this.m_mnh_Find.Caption = "Find";
            this.m_mnh_Find.Id = 1;
            this.m_mnh_Find.Name = "m_mnh_Find";
            // 
            // m_mnh_Delete
            // 
            this.m_mnh_Delete.Caption = "Remove";
            this.m_mnh_Delete.Id = 2;
            this.m_mnh_Delete.Name = "m_mnh_Delete";
            // 
            // bsbStatus
            // 
            this.bsbStatus.BarName = "Status bar";
            this.bsbStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bsbStatus.DockCol = 0;
            this.bsbStatus.DockRow = 0;
            this.bsbStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bsbStatus.OptionsBar.AllowQuickCustomization = false;
            this.bsbStatus.OptionsBar.DrawDragBorder = false;
            this.bsbStatus.OptionsBar.UseWholeRow = true;
            this.bsbStatus.Text = "Status bar";
            this.bsbStatus.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(573, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 108);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(573, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 86);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(573, 22);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 86);
            // 
            // pmnEntity
            // 
            this.pmnEntity.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Find),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnh_Delete)});
            this.pmnEntity.Manager = this.barManager1;
            this.pmnEntity.Name = "pmnEntity";
            // 
            // CtrlLinkedItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_Caption);
            this.Controls.Add(this.grcMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CtrlLinkedItem";
            this.Size = new System.Drawing.Size(573, 131);
            ((System.ComponentModel.ISupportInitialize)(this.grcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repBtnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmnEntity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
