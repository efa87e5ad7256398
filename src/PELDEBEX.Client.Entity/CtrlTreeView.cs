/*
 * A tree control that shows an item tree supplied by its parent panel, tracks which nodes are
 * selected and checked, and reports changes through multi-entity events. A mouse selection is
 * reported on mouse up. A keyboard selection is reported by a 200 ms timer that each key down
 * stops and each key up restarts. Selection made by SelectItems never sets the click flag. Checked
 * nodes are recolored and kept by entity Id. Drag and drop highlights the node under the cursor
 * and hands the effect and the drop to the DragDrop facade. A failure in paint, focus or search
 * reloads the whole tree. ParentPanel must be set before LoadItems, because loading and selection
 * call back into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Icon;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Timer = System.Timers.Timer;

namespace PELDEBEX.Client.Entity
{
    public class CtrlTreeView : TreeControl
    {
        /// <summary>
        /// One logger is shared by every instance and named after the declaring type.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private IContainer components;

        #region Variable

        private ITreeViewParent parentPanel;

        /// <summary>
        /// Set by OnAfterSelect for any selection outside SelectItems. OnMouseUp or the timer
        /// clears it after raising the change.
        /// </summary>
        private bool selectionFromClick;
        /// <summary>
        /// True only while SelectItems runs, so the node.Select calls there do not mark a
        /// click-driven selection.
        /// </summary>
        private bool selectionFromSearch;
        /// <summary>
        /// Stopped by every mouse and key event and started only in OnKeyUp. Holding an arrow key
        /// therefore reports the selection once, 200 ms after the last key release.
        /// </summary>
        private Timer timerSelectionChanged;

        /// <summary>
        /// Delay in milliseconds before a keyboard selection change is reported.
        /// </summary>
        private readonly double timerSelectionChangedDelay = 200;

        /// <summary>
        /// Full paths of the selection last reported. They are compared against the current
        /// selection so an unchanged selection raises no event.
        /// </summary>
        private readonly ArrayList selectedFullPath = new ArrayList();
        /// <summary>
        /// Nodes that OnAfterSelect made bold, so the next selection can set them back to regular.
        /// </summary>
        private readonly List<Node> nodeBlod = new List<Node>();
        // The fonts made here, matched by reference: Font.Equals compares values, and an equal
        // font that another node or the tree uses must not be disposed.
        private readonly List<Font> createdFonts = new List<Font>();

        public IEntityItem ParentEntity;
        public EntityRelationType ParentRelation;
        public IItemTree BindItemTree;

        public Color CheckedBackColor = Color.Gold;
        public Color CheckedForeColor = Color.Black;
        public bool IfChecking;
        /// <summary>
        /// Keyed by entity Id, so checking the same entity again replaces its entry instead of
        /// adding a duplicate.
        /// </summary>
        private readonly IDictionary<Guid, Node> checkedNodes = new Dictionary<Guid, Node>();

        public Color DisabledBackColor = Color.LightGray;
        public Color DisabledForeColor = Color.Gray;
        /// <summary>
        /// The three Enabled colors are captured in InitProperty from the control's starting
        /// colors, so LoadItems can restore them after a disabled load.
        /// </summary>
        public Color EnabledBackColor;
        public Color EnabledForeColor;
        public Color EnabledCheckBorderColor;

        private static readonly Color TreeViewDropBackColor = Color.FromKnownColor(KnownColor.Highlight);
        private static readonly Color TreeViewDropForeColor = Color.FromKnownColor(KnownColor.HighlightText);

        private bool isDragging;
        /// <summary>
        /// Screen coordinates taken from Cursor.Position; the drag cursors are drawn relative to
        /// this point.
        /// </summary>
        private Point mousePositionStart;
        private Cursor lastActiveCursor;
        /// <summary>
        /// The three feedback cursors exist only during OnNodeDrag and are released in
        /// ResertDragResource.
        /// </summary>
        private Cursor copyActiveFeedback;
        private Cursor moveActiveFeedback;
        private Cursor noActiveFeedback;

        /// <summary>
        /// Set when painting, focusing or searching fails. It is cleared by a successful paint or
        /// by Refresh_Tree, and LoadItems calls Refresh_Tree in its finally block while it is set.
        /// </summary>
        private bool ifNeedRefresh;

        /// <summary>
        /// The three delegates let Invoke marshal a call onto the UI thread with the right
        /// signature and return type.
        /// </summary>
        private delegate void SelectionChangedHandler(bool ifForce);

        private delegate IList<IEntityItem> CheckedEntitiesGetter();

        private delegate IEntityItem[] SelectedEntitiesGetter();

        #endregion

        #region property

        public ITreeViewParent ParentPanel
        {
            get => parentPanel;
            set => parentPanel = value;
        }

        #endregion
        public CtrlTreeView()
        {
            // The components container comes first, then InitProperty captures the starting
            // colors, then the handlers are attached.
            InitializeComponent();
            InitProperty();
            RegisterEvent();
        }

        #region Init property

        private void InitProperty()
        {
            SuspendLayout();
            BorderStyle = TreeBorderStyle.Simple;
            AllowDrop = true;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
            timerSelectionChanged = new Timer(timerSelectionChangedDelay);
            timerSelectionChanged.Elapsed += TimerSelectionChanged_Elapsed;

            // Captured before any load changes the colors; LoadItems restores these when the tree
            // is enabled.
            EnabledBackColor = BackColor;
            EnabledForeColor = ForeColor;
            EnabledCheckBorderColor = CheckBorderColor;

            ImageList = ControlIconList.ImageList;

            ResumeLayout(false);
        }

        #endregion

        #region Register event

        private void RegisterEvent()
        {
            //DragDrop supported.
            DragOver += CtrlTreeView_DragOver;
            DragLeave += CtrlTreeView_DragLeave;
            DragDrop += CtrlTreeView_DragDrop;

            Enter += CtrlTreeView_Enter;
        }


        #endregion

        #region Select actions



        /// <summary>
        /// base.OnAfterSelect is not called here; it runs later, when the change is raised in
        /// RaiseSelectedEntitiesChangedInvokeUpdateForm.
        /// </summary>
        public override void OnAfterSelect(Node n)
        {
            //Reset the bold.
            foreach(var node in this.nodeBlod)
            {
                // Every node bolded by the previous selection goes back to regular before the new
                // selection is bolded.
                SetNodeFontStyle(node, FontStyle.Regular);
            }
            nodeBlod.Clear();

            //Change the bold.
            foreach (Node node in base.SelectedNodes)
            {
                SetNodeFontStyle(node, FontStyle.Bold);
                this.nodeBlod.Add(node);
            }

            // A selection driven by SelectItems leaves the click flag unset, so the next mouse up
            // does not report it a second time.
            if (selectionFromSearch)
            {
                return;
            }
            selectionFromClick = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any keyboard report still pending is cancelled; the mouse path reports the selection
            // instead.
            timerSelectionChanged.Enabled = false;

            if (!isDragging)
            {
                mousePositionStart = Cursor.Position;
            }
        }

        /// <summary>
        /// A pending click selection is reported here, with ifForce false, so reselecting the same
        /// nodes raises nothing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            timerSelectionChanged.Enabled = false;
            if (selectionFromClick)
            {
                RaiseSelectedEntitiesChanged(false);
                selectionFromClick = false;
            }
            isDragging = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            timerSelectionChanged.Enabled = false;

            if (e.KeyCode == Keys.Return)
            {
                // Return opens the current selection, and Delete asks to delete it. Both pass no
                // panel and ItemType.None, and neither goes on to the selection timer.
                OpenEntities?.Invoke(this, null, SelectedEntities, ParentEntity, ItemType.None, null);
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteEntities?.Invoke(this, null, SelectedEntities, ParentEntity, ItemType.None, null);
                return;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Disabling and then enabling restarts the 200 ms countdown, so only the last key
            // release in a burst fires the timer.
            timerSelectionChanged.Enabled = false;

            if (selectionFromClick)
            {
                timerSelectionChanged.Enabled = true;
            }
        }

        /// <summary>
        /// Gives the node a new font of the style; the node's old font is disposed only when it is
        /// one made here.
        /// </summary>
        private void SetNodeFontStyle(Node node, FontStyle style)
        {
            var oldFont = node.NodeFont;
            // The new font keeps the old font's family and size and changes only the style.
            node.NodeFont = new Font(oldFont, style);
            createdFonts.Add(node.NodeFont);
            // When a node's font came from outside this control, nothing is removed and that font
            // stays alive. When a bold font made here is later reset to regular, it is removed
            // from the list and disposed.
            if (createdFonts.RemoveAll(f => ReferenceEquals(f, oldFont)) > 0)
            {
                oldFont.Dispose();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread because this is a System.Timers.Timer, so the raise below
        /// and the flag reset are marshalled onto the UI thread with Invoke.
        /// </summary>
        private void TimerSelectionChanged_Elapsed(object e, ElapsedEventArgs m)
        {
            // Turned off first because the timer repeats by default; one report is made per key
            // burst.
            timerSelectionChanged.Enabled = false;
            Invoke(new Action(() =>
            {
                RaiseSelectedEntitiesChanged(false);
                selectionFromClick = false;
            }));
        }

        /// <summary>
        /// With ifForce true the event is raised even when the selected paths match the last
        /// report.
        /// </summary>
        public void RaiseSelectedEntitiesChanged(bool ifForce)
        {
            // Calls from other threads are marshalled onto the UI thread before tree nodes are read.
            if (InvokeRequired)
            {
                var invokeUpdateForm =
                    new SelectionChangedHandler(
                        RaiseSelectedEntitiesChangedInvokeUpdateForm);
                Invoke(invokeUpdateForm, ifForce);
            }
            else
            {
                RaiseSelectedEntitiesChangedInvokeUpdateForm(ifForce);
            }
        }

        private void RaiseSelectedEntitiesChangedInvokeUpdateForm(bool ifForce)
        {
            // The base select handling runs for the current SelectedNode before the comparison.
            base.OnAfterSelect(SelectedNode);

            // The change is skipped when the count matches and every current path was in the last
            // report. For example, last {A/B, A/C} and now {A/C, A/B} raises nothing, while now
            // {A/B, A/D} raises.
            if (!ifForce && SelectedNodes.Count == selectedFullPath.Count)
            {
                var same = true;
                foreach (Node node in SelectedNodes)
                {
                    if (selectedFullPath.Contains(node.FullPath))
                    {
                        continue;
                    }
                    same = false;
                    break;
                }
                if (same)
                {
                    return;
                }
            }

            // The stored paths are rebuilt from the current selection, skipping null entries, for
            // the next comparison.
            selectedFullPath.Clear();
            foreach (Node item in SelectedNodes)
            {
                if (item != null)
                {
                    selectedFullPath.Add(item.FullPath);
                }
            }
            // ContentType and ItemSelected are the values set by the most recent SelectItems call.
            OnSelectedEntitiesChanged(this, null, SelectedEntities, ParentEntity, ContentType, ItemSelected);
        }

        /// <summary>
        /// The panel argument is ignored and null is forwarded. ParentPanel must be set, because
        /// the buttons are refreshed after the event.
        /// </summary>
        private void OnSelectedEntitiesChanged(object e, ISinglePanel m, IEntityItem[] n, IEntityItem o, ItemType ab, Item ac)
        {
            SelectedEntitiesChanged?.Invoke(e, null, n, o, ab, ac);
            ParentPanel._SetButtons(true);
        }

        public IEntityItem[] SelectedEntities
        {
            get
            {
                // Reads from another thread are marshalled so the node collection is read only on
                // the UI thread.
                if (InvokeRequired)
                {
                    var invokeSelectedEntities = new SelectedEntitiesGetter(SelectedEntitiesInvoke);
                    return (IEntityItem[])Invoke(invokeSelectedEntities);
                }
                return SelectedEntitiesInvoke();
            }
        }

        private IEntityItem[] SelectedEntitiesInvoke()
        {
            // Every selected node is cast to IEntityItem, so a node of any other type throws. An
            // empty selection gives an empty array.
            var selectedEntities = new IEntityItem[SelectedNodes.Count];
            for (var i = 0; i < SelectedNodes.Count; i++)
            {
                var node = (IEntityItem)SelectedNodes[i];
                selectedEntities[i] = node;
            }
            return selectedEntities;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Finds the node under the mouse from the screen position, and passes it as a
            // one-element array.
            var node = Common.FindTreeNode(this, MousePosition.X, MousePosition.Y, true);
            if (node != null)
            {
                var tNode = (IEntityItem)node;
                DoubleClickEntity?.Invoke(this, null, new[] { tNode }, ParentEntity, ItemType.None, null);
            }
        }

        private void CtrlTreeView_Enter(object e, EventArgs m)
        {
            // Focus entering the tree forwards the current selection to listeners.
            PanelReceiveFocus?.Invoke(e, null, SelectedEntities, ParentEntity, ItemType.None, null);
        }

        #endregion

        #region Load data

        /// <summary>
        /// True only inside LoadItems; the check handlers use it to skip user-driven behaviour.
        /// </summary>
        public bool IfLoadingList { get; private set; }

        #endregion

        #region Checked

        #region Events


        /// <summary>
        /// While loading or while IfChecking is set, the check is allowed without touching the
        /// selection. Otherwise the clicked node becomes the only selection and is reported before
        /// the base handler decides.
        /// </summary>
        public override bool OnBeforeCheck(Node n)
        {
            if (IfLoadingList || IfChecking)
            {
                return true;
            }
            SelectedNodes.Clear();
            SelectedNode = n;
            FocusNode = n;
            RaiseSelectedEntitiesChanged(false);
            return base.OnBeforeCheck(n);
        }

        public override void OnAfterCheck(Node n)
        {
            // Every node that gets checked must implement IEntityItem; its Id keys the checked
            // set.
            var tId = ((IEntityItem)n).Id;
            if (n.Checked)
            {
                n.BackColor = CheckedBackColor;
                n.ForeColor = CheckedForeColor;
                checkedNodes[tId] = n;
            }
            else
            {
                // Color.Empty clears the check colors so the node falls back to the tree's own
                // colors.
                n.BackColor = Color.Empty;
                n.ForeColor = Color.Empty;
                if (checkedNodes.ContainsKey(tId))
                {
                    checkedNodes.Remove(tId);
                }
            }
            // The base handling runs only for user-driven checks; the checked-changed event below
            // is raised in every case, including during loading.
            if (!IfLoadingList && !IfChecking)
            {
                base.OnAfterCheck(n);
            }
            // Called directly because OnAfterCheck runs on the UI thread.
            RaiseCheckededEntitiesChangedInvokeUpdateForm();
        }

        public void RaiseCheckededEntitiesChanged()
        {
            // Public entry point that marshals to the UI thread before reading the checked nodes.
            if (InvokeRequired)
            {
                Invoke(new Action(RaiseCheckededEntitiesChangedInvokeUpdateForm));
            }
            else
            {
                RaiseCheckededEntitiesChangedInvokeUpdateForm();
            }
        }
        private void RaiseCheckededEntitiesChangedInvokeUpdateForm()
        {
            // The checked list is passed as an array, with no panel, and with the current
            // ContentType and ItemSelected.
            CheckedEntitiesChanged(this, CheckedEntitiesInvoke().ToArray(), ParentEntity, ContentType, ItemSelected);
        }

        private void CheckedEntitiesChanged(object e, IEntityItem[] m, IEntityItem n, ItemType o, Item ab)
        {
            CheckedEntitiesChangedEvent?.Invoke(e, null, m, n, o, ab);
        }


        public IList<IEntityItem> CheckedEntities
        {
            get
            {
                if (InvokeRequired)
                {
                    var invokeCheckedEntities = new CheckedEntitiesGetter(CheckedEntitiesInvoke);
                    return (IList<IEntityItem>)Invoke(invokeCheckedEntities);
                }
                else
                {
                    return CheckedEntitiesInvoke();
                }
            }
        }

        private IList<IEntityItem> CheckedEntitiesInvoke()
        {
            // Sorted by FullPath with the default string comparer, so listeners get one order
            // whatever order the nodes were checked in.
            return checkedNodes.Values.OrderBy(m => m.FullPath).Select(m => (IEntityItem)m).ToList();
        }
        #endregion
        #endregion

        #region DragDrop actions

        /// <summary>
        /// lastDragOverNode is the node highlighted during a drag, and the two colors are its
        /// colors from before highlighting. Moving to another node, leaving, or dropping restores
        /// them.
        /// </summary>
        private Node lastDragOverNode;
        private Color lastDragOverBackColor;
        private Color lastDragOverForeColor;

        private void CtrlTreeView_DragOver(object e, DragEventArgs m)
        {
            var node = Common.FindTreeNode(this, MousePosition.X, MousePosition.Y, true);


            // Restores the previously highlighted node once the cursor is over a different node or
            // over empty space.
            if (lastDragOverNode != null && node != lastDragOverNode)
            {
                lastDragOverNode.BackColor = lastDragOverBackColor;
                lastDragOverNode.ForeColor = lastDragOverForeColor;
            }

            // Colors are saved only when the cursor first reaches a node. Repeated DragOver events
            // on the same node would otherwise save the highlight colors as the originals.
            if (node != null && node != lastDragOverNode)
            {
                lastDragOverBackColor = node.BackColor;
                lastDragOverForeColor = node.ForeColor;

                node.BackColor = TreeViewDropBackColor;
                node.ForeColor = TreeViewDropForeColor;
            }
            lastDragOverNode = node;

            TreeViewParam treeParams;

            // Over empty space an empty TreeViewParam is passed, so the facade decides the effect
            // without a target node.
            if (node == null)
            {
                treeParams = new TreeViewParam();
            }
            else
            {
                treeParams = new TreeViewParam(node);
            }

            m.Effect = Client.DragDrop.Facade.GetDropEffect(this, m, treeParams);
        }

        private void CtrlTreeView_DragLeave(object e, EventArgs m)
        {
            if (lastDragOverNode != null)
            {
                lastDragOverNode.BackColor = lastDragOverBackColor;
                lastDragOverNode.ForeColor = lastDragOverForeColor;
                lastDragOverNode = null;
            }
        }

        private void CtrlTreeView_DragDrop(object e, DragEventArgs m)
        {
            // The highlight is removed before the drop action runs, so any nodes it rebuilds do
            // not keep the drop colors.
            var node = Common.FindTreeNode(this, MousePosition.X, MousePosition.Y, true);
            if (lastDragOverNode != null)
            {
                lastDragOverNode.BackColor = lastDragOverBackColor;
                lastDragOverNode.ForeColor = lastDragOverForeColor;
                lastDragOverNode = null;
            }

            TreeViewParam treeParams;

            if (node == null)
            {
                treeParams = new TreeViewParam();
            }
            else
            {
                treeParams = new TreeViewParam(node);
            }

            Client.DragDrop.Facade.DoDropAction(this, m, treeParams);

        }

        /// <summary>
        /// Only a left-button drag on a node starts here. The cursors are built first and always
        /// released in finally, even when the drag or the parent panel throws.
        /// </summary>
        public override void OnNodeDrag(StartDragEventArgs e)
        {
            //Start Drag
            if (MouseButtons != MouseButtons.Left)
            {
                return;
            }

            if (e.Node == null)
            {
                return;
            }

            lastActiveCursor = Cursor.Current;

            try
            {
                copyActiveFeedback = PELDEBEX.Client.DragDrop.ImageCursorDrag.DrawDragCursor(e.Node, mousePositionStart, true, false);
                moveActiveFeedback = PELDEBEX.Client.DragDrop.ImageCursorDrag.DrawDragCursor(e.Node, mousePositionStart, true, true);
                noActiveFeedback = PELDEBEX.Client.DragDrop.ImageCursorDrag.DrawDragCursor(e.Node, mousePositionStart, false, false);

                // The parent panel supplies the drag data. When it returns null no drag starts,
                // but base.OnNodeDrag still runs.
                DataObject data = ParentPanel._DragItem(this, e);
                if (data != null)
                {
                    // DoDragDrop returns only when the drag ends, and Link is the only effect
                    // offered.
                    DoDragDrop(data, DragDropEffects.Link);
                }
                base.OnNodeDrag(e);
            }
            finally
            {
                Cursor.Current = lastActiveCursor;
                this.ResertDragResource();
            }
        }

        /// <summary>
        /// Releases the three cursors and nulls them, so OnGiveFeedback cannot reuse a released
        /// cursor on a later drag.
        /// </summary>
        private void ResertDragResource()
        {
            PELDEBEX.Client.DragDrop.ImageCursorDrag.ReleaseCursor(copyActiveFeedback);
            PELDEBEX.Client.DragDrop.ImageCursorDrag.ReleaseCursor(moveActiveFeedback);
            PELDEBEX.Client.DragDrop.ImageCursorDrag.ReleaseCursor(noActiveFeedback);

            copyActiveFeedback = null;
            moveActiveFeedback = null;
            noActiveFeedback = null;

        }

        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            //Make the feedback script
            e.UseDefaultCursors = false;
            if (e.Effect == DragDropEffects.Move)
            {
                Cursor.Current = moveActiveFeedback;
            }
            else if (e.Effect != DragDropEffects.None)
            {
                Cursor.Current = copyActiveFeedback;
            }
            else
            {
                Cursor.Current = noActiveFeedback;
            }

            base.OnGiveFeedback(e);
        }


        #endregion DragDrop actions


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The timer is stopped before it is disposed, so no Elapsed callback calls Invoke
                // on a disposed control.
                timerSelectionChanged?.Stop();
                timerSelectionChanged?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public void LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            // IfLoadingList stays set for the whole load, so check events raised while nodes are
            // added skip the selection and base handling. It is reset in finally.
            IfLoadingList = true;
            try
            {
                ParentEntity = parentEntity;
                ParentRelation = parentRelation;

                Nodes.Clear();
                // A null tree from the panel disables the control and returns early; the finally
                // block still runs.
                BindItemTree = ParentPanel._LoadItems(parentEntity, parentRelation);
                // Times the load under the label given.
                using (new MeasureExecutionTime("LoadTime"))
                {
                    if (BindItemTree == null)
                    {
                        Enabled = false;
                        return;
                    }
                    Enabled = true;
                    ImageIndex = BindItemTree.IndexNode;
                    SelectedImageIndex = BindItemTree.IndexOpen;
                    Nodes.Add(BindItemTree.RootItem);

                    #region Highlight
                    // The first displayed node is expanded, shown, and bolded through
                    // OnAfterSelect, and then SelectedNode and FocusNode are cleared.
                    // OnAfterSelect here also sets selectionFromClick, so the next mouse up
                    // reports a selection.
                    var node = GetFirstDisplayedNode();
                    node.Expanded = true;
                    SelectedNodes.Clear();
                    SelectedNode = node;
                    FocusNode = node;
                    EnsureDisplayed(node);
                    OnAfterSelect(node);
                    ParentEntity = parentEntity;
                    SelectedNode = null;
                    FocusNode = null;
                    #endregion

                    #region Checked
                    // The panel gives the items to check, whether checkboxes are shown, and
                    // whether the tree is enabled.
                    var checkItems = ParentPanel._CheckItems(parentEntity, out var ifCheckItem, out var enabled);
                    CheckStates = ifCheckItem ? CheckStates.Dynamic : CheckStates.Hide;
                    if (ifCheckItem)
                    {
                        CheckStates = ifCheckItem ? CheckStates.Dynamic : CheckStates.Hide;
                        // ArrayList.ToArray with typeof(ItemTreeNode) throws InvalidCastException
                        // if any item is not an ItemTreeNode. CheckItemRange returns the nodes it
                        // checked.
                        var nodes = BindItemTree.CheckItemRange(new ArrayList(checkItems).ToArray(typeof(ItemTreeNode)) as ItemTreeNode[], true);
                        // The first checked node becomes the selection, and every checked node is
                        // scrolled into view.
                        if (nodes.Length != 0)
                        {
                            SelectedNodes.Clear();
                            SelectedNode = nodes[0];
                            FocusNode = nodes[0];
                            EnsureDisplayed(nodes[0]);
                            OnAfterSelect(nodes[0]);
                        }
                        foreach (var tNode in nodes)
                        {
                            EnsureDisplayed(tNode);
                        }
                    }
                    #endregion

                    // The enabled flag from the panel picks the palette. A disabled tree uses the
                    // disabled fore color for its check borders too.
                    Enabled = enabled;
                    if (Enabled)
                    {
                        BackColor = EnabledBackColor;
                        ForeColor = EnabledForeColor;
                        CheckBorderColor = EnabledCheckBorderColor;
                    }
                    else
                    {
                        BackColor = DisabledBackColor;
                        ForeColor = DisabledForeColor;
                        CheckBorderColor = DisabledForeColor;
                    }

                    // The stored paths are cleared and the panel's buttons are set with false once
                    // the load is done.
                    selectedFullPath.Clear();
                    ParentPanel._SetButtons(false);
                }
            }
            finally
            {
                // After the flag is reset, a pending refresh runs. SelectNode is then called on
                // the last displayed node and after that on the first, so the first is handled
                // last.
                IfLoadingList = false;
                if (ifNeedRefresh)
                {
                    Refresh_Tree();
                }

                var lastNode = GetLastDisplayedNode();
                if (lastNode != null)
                {
                    SelectNode(lastNode);
                }

                var firstNode = GetFirstDisplayedNode();
                if (firstNode != null)
                {
                    SelectNode(firstNode);
                }
            }
        }

        /// <summary>
        /// Each requested entity is matched by Entity.Equals and is removed once matched, so it
        /// selects at most one node. Each node takes the first remaining entity that matches.
        /// </summary>
        public void SelectItems(IList<IEntityItem> entities, ItemType contentType, Item item)
        {
            selectionFromSearch = true;
            try
            {
                ContentType = contentType;
                ItemSelected = item;
                SelectedNodes.Clear();
                // The selection and stored paths are cleared before matching, so a null or
                // unmatched list leaves nothing selected.
                selectedFullPath.Clear();

                if (entities == null)
                {
                    return;
                }
                // A copy is made so that removing matched entities never changes the caller's
                // list.
                IList<IEntityItem> nodes = new List<IEntityItem>(entities);
                var items = BindItemTree.GetAllItems();
                for (var i = 0; i < items.Length; i++)
                {
                    Node node = items[i];
                    var tNode = (IEntityItem)items[i];
                    for (var j = 0; j < nodes.Count; j++)
                    {
                        if (!nodes[j].Entity.Equals(tNode.Entity) || node == null)
                        {
                            continue;
                        }
                        node.Select();
                        selectedFullPath.Add(node.FullPath);
                        nodes.RemoveAt(j);
                        break;
                    }
                }
                // The first selected node is scrolled into view and focused. A forced change is
                // raised only when exactly one node was selected.
                if (SelectedNodes.Count != 0)
                {
                    EnsureDisplayed(SelectedNodes[0]);
                    FocusNode = SelectedNodes[0];
                    if (SelectedNodes.Count == 1)
                    {
                        RaiseSelectedEntitiesChanged(true);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, a refresh is flagged and the whole tree is reloaded;
                // LoadItems then runs Refresh_Tree.
                logger.LogError(ex, "CtrlTreeView_SelectItems_Error21537");
                ifNeedRefresh = true;
                LoadItems(ParentEntity, ParentRelation);
            }
            finally
            {
                selectionFromSearch = false;
            }
        }

        /// <summary>
        /// ContentType and ItemSelected are both set by SelectItems and passed with the selection
        /// and check events.
        /// </summary>
        public ItemType ContentType { get; set; }
        public Item ItemSelected { get; set; }

        /// <summary>
        /// The item operations delegate to BindItemTree, which is set only after a successful
        /// LoadItems; before that they throw.
        /// </summary>
        public ItemTreeNode AddItem(ItemTreeNode newItem, ItemTreeNode parentItem)
        {
            return BindItemTree.AddItem(newItem, parentItem);
        }

        public ItemTreeNode UpdateItem(ItemTreeNode item)
        {
            return BindItemTree.UpdateItem(item);
        }

        public ItemTreeNode MoveItem(ItemTreeNode item, ItemTreeNode parentItem)
        {
            return BindItemTree.MoveItem(item, parentItem);
        }

        public bool RemoveItem(ItemTreeNode item)
        {
            return BindItemTree.RemoveItem(item);
        }

        /// <summary>
        /// Reports success when the bound tree returns a node for the checked item.
        /// </summary>
        public bool CheckItem(ItemTreeNode item, bool ifCheck)
        {
            return BindItemTree.CheckItem(item, ifCheck) != null;
        }

        #region Events

        public event MultiEntityEventHandler SelectedEntitiesChanged;

        public event MultiEntityEventHandler CheckedEntitiesChangedEvent;

        public event MultiEntityEventHandler OpenEntities;

        public event MultiEntityEventHandler DeleteEntities;

        public event MultiEntityEventHandler PanelReceiveFocus;

        public event MultiEntityEventHandler DoubleClickEntity;


        #endregion


        #region Update UI

        #region Events for the refresh fuctions.

        /// <summary>
        /// A successful paint clears the refresh flag. A failed one flags it and reloads, so
        /// LoadItems' finally runs Refresh_Tree.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                ifNeedRefresh = false;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "CtrlTreeView_OnPaint_Error21133");
                ifNeedRefresh = true;
                LoadItems(ParentEntity, ParentRelation);
            }
        }

        /// <summary>
        /// A failure while taking focus is handled the same way as a paint failure: it is logged, a
        /// refresh is flagged and the tree is reloaded.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                base.OnGotFocus(e);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "CtrlTreeView_OnGotFocus_Error21133");
                ifNeedRefresh = true;
                LoadItems(ParentEntity, ParentRelation);
            }
        }

        /// <summary>
        /// Repaints, collapses and re-expands every node, and selects the first displayed node. The
        /// flag is cleared in finally even when this fails, so a failing refresh is not retried on
        /// every load.
        /// </summary>
        private void Refresh_Tree()
        {
            try
            {
                this.Refresh();
                CollapseAll();
                ExpandAll();
                var node = GetFirstDisplayedNode();
                SelectedNodes.Clear();
                SelectedNode = node;
                logger.LogDebug("Refresh_Tree");
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Refresh_Tree_Error21133");
            }
            finally
            {
                ifNeedRefresh = false;

            }
        }
        #endregion
        #endregion
    }
}
