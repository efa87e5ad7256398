/*
 * Shows an entity tree in a tree control and tracks which entities the user checks or unchecks
 * compared with a baseline set by the program. loadItems asks the LoadItems delegate for the tree
 * and adds its root. It then asks the CheckItems delegate which entities start checked, checks
 * those nodes and records them as the baseline in m_checkedItems; selectItems adds more entities
 * to that baseline. While IfLoadingList is true, OnItemsChecked ignores check events, so checks
 * made by the program are not counted as user edits. Afterwards, user checks sort entities into
 * the added and removed sets, which the three array properties expose.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Entity
{
    //
    // OverView
    //   This class is definition of CtrlTreeList.
    //
    public class CtrlTreeList : TreeControl
    {
        #region Dele
        /// <summary>
        /// Returns the tree to show for a root entity; a null result makes loadItems disable the
        /// control and leave it empty.
        /// </summary>
        public delegate IItemTree LoadItemsDlg(IEntityItem parentEntity);
        /// <summary>
        /// Returns the entities that start checked; ifCheck switches on two-state checkboxes and
        /// ifEnabled becomes the control's final Enabled state.
        /// </summary>
        public delegate IEntityItem[] CheckItemsDlg(IEntityItem parentEntity,
                                                    out bool ifCheck,
                                                    out bool ifEnabled);
        #endregion

        #region Fields
        private static readonly ILogger Log
            = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Baseline of entities checked by loadItems or selectItems; key and value are the same
        /// item, so the dictionary is used as a set.
        /// </summary>
        private Dictionary<IEntityItem, IEntityItem> m_checkedItems;
        /// <summary>
        /// Entities the user checked that are not in the baseline.
        /// </summary>
        private Dictionary<IEntityItem, IEntityItem> m_addedItems;
        /// <summary>
        /// Baseline entities the user has unchecked.
        /// </summary>
        private Dictionary<IEntityItem, IEntityItem> m_removedItems;

        public IEntityItem ParentEntity;

        public LoadItemsDlg LoadItems;
        public CheckItemsDlg CheckItems;

        /// <summary>
        /// Set by loadItems from LoadItems; if LoadItems is null, the tree from an earlier load
        /// stays in use.
        /// </summary>
        public IItemTree BindItemTree;
        #endregion

        #region Properties
        /// <summary>
        /// True while loadItems or selectItems runs so OnItemsChecked skips the check events they
        /// cause; each method resets it in finally, even on an early return or exception.
        /// </summary>
        public bool IfLoadingList { get; private set; }
        #endregion

        #region Events
        public event TreeListMultiEntityEventHandler OpenEntities;
        public event TreeListMultiEntityEventHandler DoubleClickEntity;
        #endregion

        #region RaiseEvent
        private void raiseMyEvent()
        {
            OpenEntities?.Invoke(null, null, null);
            DoubleClickEntity?.Invoke(null, null, null);
        }
        #endregion

        #region methods
        /// <summary>
        /// rootEntity is passed to LoadItems, while parentEntity is passed to CheckItems to find
        /// the initially checked entities.
        /// </summary>
        public void loadItems(IEntityItem rootEntity, IEntityItem parentEntity)
        {
            IfLoadingList = true;
            try
            {
                // Only the baseline is rebuilt here; the added and removed sets keep their
                // contents.
                m_checkedItems = new Dictionary<IEntityItem, IEntityItem>();

                ParentEntity = rootEntity;

                // clear all existing subitems

                Nodes.Clear();

                // create new ItemTree

                if (LoadItems != null)
                {
                    BindItemTree = LoadItems(rootEntity);
                }

                if (BindItemTree == null)
                {
                    // disable this control if there is no entityrole can be selected
                    Enabled = false;

                    return;
                }

                // Set icon

                Enabled = true;

                ImageIndex = BindItemTree.IndexNode;
                SelectedImageIndex = BindItemTree.IndexOpen;

                // Expand 1st level

                Nodes.Add(BindItemTree.RootItem);

                // The first displayed node is the root just added; expanding it shows the first
                // level.
                Node node = GetFirstDisplayedNode();

                node.Expanded = true;

                // The root is briefly selected and OnAfterSelect raised for it, then selection and
                // focus are cleared again below, leaving no node selected.
                SelectedNodes.Clear();
                SelectedNode = node;
                FocusNode = node;

                EnsureDisplayed(node);
                OnAfterSelect(node);

                ParentEntity = rootEntity;

                // Unselect node
                SelectedNode = null;
                FocusNode = null;

                // load Checked items

                if (CheckItems != null)
                {
                    IEntityItem[] ifCheckItems = CheckItems(parentEntity, out bool ifCheck, out bool ifEnabled);
                    CheckStates = ifCheck ? CheckStates.TwoStateCheck : CheckStates.None;

                    if (ifCheck)
                    {
                        CheckStates = CheckStates.TwoStateCheck;

                        // ArrayList.ToArray(typeof(ItemTreeNode)) throws InvalidCastException if
                        // any returned entity is not an ItemTreeNode.
                        ItemTreeNode[] theNodes = BindItemTree.CheckItemRange(
                                                            (ItemTreeNode[]) new ArrayList(ifCheckItems).ToArray(typeof (ItemTreeNode)),
                                                            true);

                        // The first node returned by CheckItemRange becomes the selected, focused
                        // node and is scrolled into view.
                        if (theNodes.Length != 0)
                        {
                            SelectedNodes.Clear();
                            SelectedNode = theNodes[0];
                            FocusNode    = theNodes[0];
                            EnsureDisplayed(theNodes[0]);
                            OnAfterSelect(theNodes[0]);
                        }

                        // Each checked entity joins the baseline once, so unchecking it later
                        // marks it removed rather than dropping it from the added set.
                        foreach (IEntityItem item in ifCheckItems)
                        {
                            if (!m_checkedItems.ContainsKey(item))
                            {
                                m_checkedItems.Add(item, item);
                            }
                        }
                    }

                    // Applied even when ifCheck is false, so CheckItems alone decides whether the
                    // loaded tree can be used.
                    Enabled = ifEnabled;
                }
            }
            finally
            {
                IfLoadingList = false;
            }
        }

        /// <summary>
        /// Checks more entities and adds them to the baseline; a null argument does nothing, and
        /// any exception, including from a missing BindItemTree, is logged, not rethrown.
        /// </summary>
        public void selectItems(IEntityItem[] entities)
        {
            IfLoadingList = true;
            try
            {
                if (entities == null)
                {
                    return;
                }

                ItemTreeNode[] theNodes = BindItemTree.CheckItemRange((ItemTreeNode[]) new ArrayList(entities).ToArray(typeof (ItemTreeNode)), true);

                // Update the m_checkedItems  collection

                foreach (IEntityItem item in entities)
                {
                    if (!m_checkedItems.ContainsKey(item))
                    {
                        m_checkedItems.Add(item, item);
                    }
                }

                if (theNodes.Length != 0)
                {
                    SelectedNodes.Clear();
                    SelectedNode = theNodes[0];
                    FocusNode = theNodes[0];
                    EnsureDisplayed(theNodes[0]);
                    OnAfterSelect(theNodes[0]);
                }
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Failed to select items.");
            }
            finally
            {
                IfLoadingList = false;
            }
        }

        public void reloadItems()
        {
        }

        /// <summary>
        /// Goes straight to BindItemTree and does not touch the baseline; returns true when
        /// CheckItem returns a node.
        /// </summary>
        public bool checkItem(ItemTreeNode item, bool ifCheck)
        {
            return BindItemTree.CheckItem(item, ifCheck)!=null;
        }
        #endregion

        #region interface implementation

        /// <summary>
        /// Checked Items
        /// </summary>
        public IEntityItem[] CheckedItems
        {
            get
            {
                if (m_checkedItems == null)
                {
                    return new IEntityItem[0];
                }

                // Copies the baseline keys into a new array; the order follows dictionary
                // enumeration.
                Dictionary<IEntityItem, IEntityItem>.KeyCollection items = m_checkedItems.Keys;

                IEntityItem[] result = new IEntityItem[items.Count];

                // Convert the collection of the key into the IEntityItem[]

                int i = 0;

                foreach (IEntityItem item in items)
                {
                    result[i++] = item;
                }

                return result;
            }
        }

        /// <summary>
        /// Added Items
        /// </summary>
        public IEntityItem[] AddedCheckedItems
        {
            get
            {
                if (m_addedItems == null)
                {
                    return new IEntityItem[0];
                }

                // Copied through an ArrayList so callers get a fresh array and cannot change the
                // set.
                Dictionary<IEntityItem, IEntityItem>.KeyCollection addedItems = m_addedItems.Keys;

                ArrayList al = new ArrayList();

                al.AddRange(addedItems);

                return (IEntityItem[]) al.ToArray(typeof (IEntityItem));
            }
        }

        /// <summary>
        /// Removed Items
        /// </summary>
        public IEntityItem[] RemovedCheckedItems
        {
            get
            {
                if (m_removedItems == null)
                {
                    return new IEntityItem[0];
                }

                Dictionary<IEntityItem, IEntityItem>.KeyCollection removedItems = m_removedItems.Keys;

                ArrayList al = new ArrayList();

                al.AddRange(removedItems);

                return (IEntityItem[]) al.ToArray(typeof (IEntityItem));
            }
        }

        #endregion // interface implementation

        #region Constructor
        public CtrlTreeList()
        {
            InitializeVariable();
            InitializeEvents();
        }

        #endregion // Constructor

        #region Initialization

        /// <summary>
        /// All three sets start empty so the properties and OnItemsChecked work before the first
        /// load.
        /// </summary>
        private void InitializeVariable()
        {
            m_checkedItems = new Dictionary<IEntityItem, IEntityItem>();
            m_addedItems = new Dictionary<IEntityItem, IEntityItem>();
            m_removedItems = new Dictionary<IEntityItem, IEntityItem>();
        }

        private void InitializeEvents()
        {
            AfterCheck += OnItemsChecked;
        }

        #endregion // Initialization

        #region event handling
        /// <summary>
        /// Example: baseline A is unchecked, so removed gets A; rechecking A takes it out of
        /// removed and does not add it to added. Entity B, not in the baseline, goes into added
        /// when checked and leaves added when unchecked.
        /// </summary>
        private void OnItemsChecked(TreeControl sender, NodeEventArgs ne)
        {
            if (IfLoadingList)
            {
                return;
            }

            IEntityItem theEntityItem = (IEntityItem) ne.Node;

            if (theEntityItem == null)
            {
                return;
            }

            if (ne.Node.Checked)
            {
                // add this item into the collection
                // if the item doesn't exist in the CheckedItems

                if (!m_checkedItems.ContainsKey(theEntityItem))
                {
                    m_addedItems.Add(theEntityItem, theEntityItem);
                }

                // if the item exists in the RemovedItems -> Remove it from m_removedItems
                if (m_removedItems.ContainsKey(theEntityItem))
                {
                    m_removedItems.Remove(theEntityItem);
                }
            }
            else
            {
                // if the item exists in the m_addedItems -> Remove it from m_addedItems
                if (m_addedItems.ContainsKey(theEntityItem))
                {
                    m_addedItems.Remove(theEntityItem);
                }
                // if the item exists in the CheckedItems -> mark them Removed
                if (m_checkedItems.ContainsKey(theEntityItem))
                {
                    m_removedItems.Add(theEntityItem, theEntityItem);
                }
            }
        }
        #endregion
    }
}
