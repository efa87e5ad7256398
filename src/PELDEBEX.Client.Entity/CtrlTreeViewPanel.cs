/*
 * Wraps one CtrlTreeView in a panel that fills the control and exposes it as a single panel inside
 * an IMultiPanel parent. The constructor hands the tree this panel as its ParentPanel and
 * subscribes to six tree events, which are re-raised with the panel as both sender and panel. When
 * the tree's selection changes, or LoadItems runs, the panel rebuilds its menus and content item
 * types through protected virtual hooks. Those hooks and the other underscore-prefixed members
 * return null, empty or nothing in this class, so subclasses supply the real behaviour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Framework.Main;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using PELDEBEX.Client.Framework.Main.BusinessPanel;
using PELDEBEX.Client.Framework.Entity;
using System.Collections.Generic;
using Crownwood.DotNetMagic.Docking;

namespace PELDEBEX.Client.Entity
{
	#region CtrlTreeViewPanel
	public class CtrlTreeViewPanel : PELDEBEX.Client.Framework.UserControlEx
		, ITreeViewParent, ISinglePanel, System.IDisposable
	{
		private PanelLocation panelLocation;
		private CtrlTreeView ctrlTreeView1;
        /// <summary>
        /// Set once in the constructor and read only by IfVisible.
        /// </summary>
        private readonly IMultiPanel parentPanel;
        /// <summary>
        /// Lazy cache for ChildPanelRelations; it stays null until first read.
        /// </summary>
        private IDictionary<EntityType, IList<EntityRelationType>> childPanelRelations = null;

        public PanelLocation PanelLocation
		{
			get
			{
				return this.panelLocation;
			}
			set
			{
				this.panelLocation = value;
			}
		}

		public CtrlTreeView CtrlTreeView
		{
			get
			{
				return this.ctrlTreeView1;
			}
			private set
			{
				this.ctrlTreeView1 = value;
			}
		}

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private bool isShowDisabled = false;

        public bool IsShowDisabled
        {
            get { return this.isShowDisabled; }
            set { this.isShowDisabled = value; }
        }

        /// <summary>
        /// Delegates to the tree, so it reflects the tree's selection at call time and is never
        /// copied or cached.
        /// </summary>
        public IList<IEntityItem> SelectedEntities
        {
            get { return this.CtrlTreeView.SelectedEntities; }
        }
        #region 构造函数
        /// <summary>
        /// Passes a null parent, so IfVisible cannot be used on a panel built this way.
        /// </summary>
        public CtrlTreeViewPanel()
            : this(null){}

		/// <summary>
		/// 生成Panel实例
		/// </summary>
        public CtrlTreeViewPanel(IMultiPanel parent)
            : base()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            this.InitializeComponent();

            // Gives the tree a back-reference to this panel, presumably through ITreeViewParent,
            // so it can reach the panel's hooks.
            this.CtrlTreeView.ParentPanel = this;
            // Assigned after InitializeComponent, so nothing during component setup can see the
            // parent.
            this.parentPanel = parent;

            // Each subscription is matched by a private handler below that re-raises the event
            // from this panel.
            this.CtrlTreeView.SelectedEntitiesChanged += new MultiEntityEventHandler(CtrlTreeView_SelectedEntitiesChanged);
            this.CtrlTreeView.CheckedEntitiesChangedEvent += new MultiEntityEventHandler(CtrlTreeView_CheckedEntitiesChangedEvent);

            this.CtrlTreeView.OpenEntities += new MultiEntityEventHandler(CtrlTreeView_OpenEntities);
            this.CtrlTreeView.DeleteEntities += new MultiEntityEventHandler(CtrlTreeView_DeleteEntities);
            this.CtrlTreeView.PanelReceiveFocus += new MultiEntityEventHandler(CtrlTreeView_PanelReceiveFocus);
            this.CtrlTreeView.DoubleClickEntity += new MultiEntityEventHandler(CtrlTreeView_DoubleClickEntity);
        }

        public bool IfVisible
        {
            // Asks the parent whether this panel is visible; a null parent makes this throw.
            get{return this.parentPanel.IfVisible(this);}
        }

        public IEntityItem ParentEntity
        {
            get { return this.CtrlTreeView.ParentEntity; }
        }

        public EntityRelationType ParentRelation
        {
            get { return this.CtrlTreeView.ParentRelation; }
        }

        public virtual EntityType PanelEntityType
        {
            get { return EntityType.Project; }
        }

        private PELDEBEX.Client.Framework.Entity.EntityPanel.Types.PanelMenus panelMenus;

        public PELDEBEX.Client.Framework.Entity.EntityPanel.Types.PanelMenus PanelMenus
        {
            get { return this.panelMenus; }
            private set { this.panelMenus = value; }
        }

        /// <summary>
        /// 下级面板可建立的关系及对象
        /// </summary>
        public IDictionary<EntityType, IList<EntityRelationType>> ChildPanelRelations
        {
            get
            {
                // When the hook returns null, as the base does, the cache stays null and the hook
                // runs again on every read.
                if (this.childPanelRelations == null)
                {
                    this.childPanelRelations = this._GetChildPanelRelations();
                }
                return this.childPanelRelations;
            }
        }

        public virtual EntityType ChildPanelDefaultEntityType
        {
            get { return EntityType.Project; }
        }

        public virtual EntityRelationType ChildPanelDefaultRelationType
        {
            get { return EntityRelationType.Composite; }
        }

        private IList<ItemType> panelContentItems = null;

        /// <summary>
        /// 面板内容。为空，或只有子面板类型，则不显示切换按钮
        /// </summary>
        public IList<ItemType> PanelContentItems
        {
            get { return this.panelContentItems; }
            private set { this.panelContentItems = value; }
        }

        #endregion

        #region 对外方法

        /// <summary>
        /// The arguments are passed only to the tree; menus and content items are computed from the
        /// tree's ParentEntity, ParentRelation and SelectedEntities as they stand before the tree
        /// loads.
        /// </summary>
        public void LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            //加载菜单
            this.PanelMenus = _GetPanelMenus(this.CtrlTreeView.ParentEntity, this.CtrlTreeView.ParentRelation, this.CtrlTreeView.SelectedEntities);
            //加载面板内容
            this.PanelContentItems = _GetPanelContentItems(this.CtrlTreeView.ParentEntity, this.CtrlTreeView.ParentRelation, this.CtrlTreeView.SelectedEntities);

            // Loading may change the tree's selection and raise SelectedEntitiesChanged, whose
            // handler recomputes menus and content again.
            this.CtrlTreeView.LoadItems(parentEntity, parentRelation);

            // Refreshes button states without raising an item-state event.
            this.SetButtons(false);
        }

        /// <summary>
        /// 选中项
        /// </summary>
        public void SelectItems(IList<IEntityItem> entities, ItemType contentType, Item item)
        {
            this.CtrlTreeView.SelectItems(entities, contentType, item);
        }

        public void ClickItem(object itemTag)
        {
            _ClickItem(itemTag);
        }

        public void SetButtons(bool ifRaiseEvent)
        {
            _SetButtons(ifRaiseEvent);
        }

        public virtual void DeleteItem(IEntityItem entity)
        {
        }

        /// <summary>
        /// 启用或禁用
        /// </summary>
        public virtual void EnableDisable(EntityType entityType, IList<Guid> ids, bool ifDisable)
        {
        }

        public void RaiseItemStateChanged()
        {
            _RaiseItemStateChanged();
        }

        /// <summary>
        /// Passes true to the tree, which calls back into CtrlTreeView_SelectedEntitiesChanged and
        /// so also rebuilds menus and content items.
        /// </summary>
        public void RaiseSelectedEntitiesChanged()
        {
            this.CtrlTreeView.RaiseSelectedEntitiesChanged(true);
        }
        #endregion

        #region 对外事件

        public event MultiEntityEventHandler SelectedEntitiesChanged;

        public event MultiEntityEventHandler CheckedEntitiesChangedEvent;

        public event MultiEntityEventHandler OpenEntities;

        public event MultiEntityEventHandler DeleteEntities;

        public event MultiEntityEventHandler PanelReceiveFocus;

        public event MultiEntityEventHandler DoubleClickEntity;

        /// <summary>
        /// The sender argument is ignored; the event is always raised with this panel as both
        /// sender and panel. Nothing is raised when there are no subscribers.
        /// </summary>
        public void RaiseItemStateChanged(ISinglePanel sender, IDictionary<ItemButtonType, bool> itemStates)
        {
            if (this.ItemStateChanged != null)
                ItemStateChanged(this, this, itemStates);
        }

        public event ItemStateEventHandler ItemStateChanged;

        #endregion

        #region 子Panel事件转发

        /// <summary>
        /// Menus and content items are rebuilt before subscribers are notified, so handlers reading
        /// PanelMenus or PanelContentItems see values for the new selection.
        /// </summary>
        private void CtrlTreeView_SelectedEntitiesChanged(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            //加载菜单
            this.PanelMenus = _GetPanelMenus(this.CtrlTreeView.ParentEntity, this.CtrlTreeView.ParentRelation, this.CtrlTreeView.SelectedEntities);
            //加载面板内容
            this.PanelContentItems = _GetPanelContentItems(this.CtrlTreeView.ParentEntity, this.CtrlTreeView.ParentRelation, this.CtrlTreeView.SelectedEntities);

            // Passes along the item from the tree, unlike the open, delete, focus and double-click
            // handlers, which pass null.
            if (this.SelectedEntitiesChanged != null) SelectedEntitiesChanged(this, this, entities, parent, contentType, item);
        }

        private void CtrlTreeView_CheckedEntitiesChangedEvent(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            if (this.CheckedEntitiesChangedEvent != null) CheckedEntitiesChangedEvent(this, this, entities, parent, contentType, item);
        }

        private void CtrlTreeView_OpenEntities(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            // Forwards the tree's entities, parent and content type; the item argument is replaced
            // by null.
            if (this.OpenEntities != null) OpenEntities(this, this, entities, parent, contentType, null);
        }

        private void CtrlTreeView_DeleteEntities(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            if (this.DeleteEntities != null) DeleteEntities(this, this, entities, parent, contentType, null);
        }

        private void CtrlTreeView_PanelReceiveFocus(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            if (this.PanelReceiveFocus != null) PanelReceiveFocus(this, this, entities, parent, contentType, null);
        }

        private void CtrlTreeView_DoubleClickEntity(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item)
        {
            if (this.DoubleClickEntity != null) DoubleClickEntity(this, this, entities, parent, contentType, null);
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Builds the tree docked to fill the panel at the same 232 by 344 size, and adds it to
        /// Controls inside a SuspendLayout and ResumeLayout pair.
        /// </summary>
        private void InitializeComponent()
		{
			this.ctrlTreeView1 = new PELDEBEX.Client.Entity.CtrlTreeView();
			this.SuspendLayout();
			// 
			// ctrlTreeView
			// 
			this.ctrlTreeView1.AllowDrop = true;
			this.ctrlTreeView1.AutoEdit = false;
			this.ctrlTreeView1.BorderStyle = TreeBorderStyle.NoBorder;
			this.ctrlTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlTreeView1.FocusNode = null;
			this.ctrlTreeView1.Font = new Font("宋体", 8F);
			this.ctrlTreeView1.HotBackColor = Color.Empty;
			this.ctrlTreeView1.HotForeColor = Color.Empty;
			this.ctrlTreeView1.Location = new System.Drawing.Point(0, 0);
			this.ctrlTreeView1.Name = "";
			this.ctrlTreeView1.SelectedNode = null;
			this.ctrlTreeView1.SelectedNoFocusBackColor = SystemColors.Control;
			this.ctrlTreeView1.SelectMode = SelectMode.ExpandNode;
			this.ctrlTreeView1.Size = new System.Drawing.Size(232, 344);
			this.ctrlTreeView1.TabIndex = 0;
			this.ctrlTreeView1.Text = "";
			this.Controls.Add(this.ctrlTreeView1);
			
			this.Font = new Font("宋体", 8F);
			this.Name = "CtrlTreeViewPanel";
			this.Size = new System.Drawing.Size(232, 344);
			this.ResumeLayout(false);
		}
        #endregion

        #region 子类重写方法

        /// <summary>
        /// Base returns null; a subclass supplies the item tree for the given parent and relation.
        /// </summary>
        public virtual IItemTree _LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            return null;
        }

        /// <summary>
        /// Base returns null, offering no data object for a drag.
        /// </summary>
        public virtual System.Windows.Forms.DataObject _DragItem(object sender, StartDragEventArgs e)
        {
            return null;
        }

        /// <summary>
        /// Base sets both out flags to false and returns an empty array, never null.
        /// </summary>
        public virtual IEntityItem[] _CheckItems(IEntityItem parentEntity
            , out bool ifCheck
            , out bool ifEnabled)
        {
            ifCheck = false;
            ifEnabled = false;
            return new IEntityItem[] { };
        }

        /// <summary>
        /// Reached through SetButtons, including from LoadItems with false; the base does nothing.
        /// </summary>
        public virtual void _SetButtons(bool ifRaiseEvent)
        {

        }

        protected virtual void _ClickItem(object itemTag)
        {

        }

        protected virtual void _RaiseItemStateChanged()
        {

        }

        /// <summary>
        /// 当前面板菜单
        /// </summary>
        protected virtual PELDEBEX.Client.Framework.Entity.EntityPanel.Types.PanelMenus _GetPanelMenus(IEntityItem parentEntity, EntityRelationType parentRelation, IEntityItem[] selectedItems)
        {
            return null;
        }

        /// <summary>
        /// 下级面板可建立的关系及对象
        /// </summary>
        protected virtual IDictionary<EntityType, IList<EntityRelationType>> _GetChildPanelRelations()
        {
            return null;
        }

        /// <summary>
        /// 当前面板内容
        /// </summary>
        protected virtual IList<ItemType> _GetPanelContentItems(IEntityItem parentEntity, EntityRelationType parentRelation, IEntityItem[] selectedItems)
        {
            return null;
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// Calls made through the IDisposable interface land here and go on to the component's
        /// Dispose, which reaches Dispose(bool).
        /// </summary>
        void System.IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //移出拖拽项
            PELDEBEX.Client.DragDrop.Facade.RemoveSupportedDrop(this.ctrlTreeView1);
            // Drag-drop support for the tree is removed before base disposal releases the child
            // controls.
            base.Dispose(disposing);
        }
        #endregion

    }
    #endregion
}
