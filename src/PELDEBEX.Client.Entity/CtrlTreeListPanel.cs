/*
 * Wraps one CtrlTreeList that fills the panel and implements ITreeListPanel by passing LoadItems
 * and SelectItems through to it. The tree's OpenEntities and DoubleClickEntity events are raised
 * again with the panel as sender. Subclasses supply the data by overriding _loadItems, _checkItems
 * and _clickItem. The constructor binds the first two as the tree's delegates; by default no tree
 * is returned, so the control ends up disabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity
{
    //
    // Overview
    //
    //   This Class is based UserControl Class.
    //   This Class is based ITreeListPanel .
    //
    public class CtrlTreeListPanel : UserControlEx, ITreeListPanel
    {
        /// <summary>
        /// InitializeComponent must run first because it creates the CtrlTreeList that the next two
        /// calls wire up.
        /// </summary>
        public CtrlTreeListPanel()
        {
            InitializeComponent();
            InitializeCtrlList();
            InitializeMyEvent();
        }

        /// <summary>
        /// Initialize Events.
        /// Relate My Own Event And TreeView Event.
        /// </summary>
        private void InitializeMyEvent()
        {
            CtrlTreeList.OpenEntities += HandlerOpenEntities;
            CtrlTreeList.DoubleClickEntity += HandlerDoubleClickEntity;
        }

        /// <summary>
        /// Init TreeView And Insert Delegate.
        /// </summary>
        private void InitializeCtrlList()
        {
            // Bound to virtual methods, so a subclass override is what the tree calls during
            // loadItems.
            CtrlTreeList.LoadItems = _loadItems;
            CtrlTreeList.CheckItems = _checkItems;
        }

        /// <summary>
        /// The base returns null, which makes loadItems disable the tree and return before
        /// _checkItems is called.
        /// </summary>
        protected virtual IItemTree _loadItems(IEntityItem parentEntity)
        {
            return null;
        }

        /// <summary>
        /// The base gives no checkboxes, a disabled control and no checked entities.
        /// </summary>
        protected virtual IEntityItem[] _checkItems(IEntityItem parentEntity,
                                                    out bool ifCheck, out bool ifEnabled)
        {
            ifCheck = false;
            ifEnabled = false;

            return new IEntityItem[0];
        }

        /// <summary>
        /// ClickItem only reaches this hook; the base does nothing.
        /// </summary>
        protected virtual void _clickItem(object itemTag)
        {
        }

        #region interface implementation

        public void LoadItems(IEntityItem rootEntity, IEntityItem parentEntity)
        {
            CtrlTreeList.loadItems(rootEntity, parentEntity);
        }

        public void SelectItems(IEntityItem[] entities)
        {
            CtrlTreeList.selectItems(entities);
        }


        public void ClickItem(object itemTag)
        {
            _clickItem(itemTag);
        }

        public void RaiseSelectedEntitiesChanged()
        {
            // doing nothing
        }

        #endregion

        #region Events

        public event TreeListMultiEntityEventHandler OpenEntities;
        public event TreeListMultiEntityEventHandler DoubleClickEntity;

        #endregion

        #region handle events

        /// <summary>
        /// Re-raises the tree's event, replacing the sender with this panel.
        /// </summary>
        private void HandlerOpenEntities(ITreeListPanel sender, IEntityItem[] theSelectedItems,
                                                   IEntityItem lastSelectedItem)
        {
            OpenEntities?.Invoke(this, theSelectedItems, lastSelectedItem);
        }

        private void HandlerDoubleClickEntity(ITreeListPanel sender, IEntityItem[] theSelectedItems,
                                                          IEntityItem lastSelectedItem)
        {
            DoubleClickEntity?.Invoke(this, theSelectedItems, lastSelectedItem);
        }
        #endregion // handle events

        #region Properties
        public CtrlTreeList CtrlTreeList { get; private set; }
        #endregion

        #region Display
        /// <summary>
        /// Disposes the component container before the base class disposes the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_components != null)
                {
                    m_components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion // Display

        #region Fields
        private System.ComponentModel.IContainer m_components;
        #endregion // Fields

        #region designer code
        /// <summary>
        /// Creates the tree, docked to fill the panel, and sets the CtrlTreeList property that the
        /// rest of the constructor uses.
        /// </summary>
        private void InitializeComponent()
        {
            m_components = new System.ComponentModel.Container();
            CtrlTreeList = new CtrlTreeList();

            SuspendLayout();

            // 
            // ctrlTreeLisT1
            // 
            CtrlTreeList.Dock = DockStyle.Fill;

            CtrlTreeList.FocusNode = null;
            CtrlTreeList.HotBackColor = System.Drawing.Color.Empty;
            CtrlTreeList.HotForeColor = System.Drawing.Color.Empty;
            CtrlTreeList.Location = new System.Drawing.Point(0, 0);
            CtrlTreeList.Name = "CtrlTreeList";
            CtrlTreeList.SelectedNode = null;
            CtrlTreeList.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            CtrlTreeList.Size = new System.Drawing.Size(150, 150);
            CtrlTreeList.TabIndex = 0;
            CtrlTreeList.Text = "ctrlTreeLisT1";

            // 
            // CtrlTreeListPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(CtrlTreeList);

            Name = "CtrlTreeListPanel";
            ResumeLayout(false);
        }
        #endregion
    }
}
