/*
 * Shows a folder's contents in a DevExpress grid that works as a file explorer, mostly by
 * forwarding to one grid extension created when the assistant attaches to the grid. The
 * constructor attaches the assistant, and the attach callback turns on multi-select, syncs view
 * mode with the grid view and subscribes to the extension's events. Those events are raised again
 * from this control with the control as sender. Navigation, view mode, filter and item type pass
 * through to the extension. Selecting a file by path and deleting on the Delete key work on the
 * grid directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using DevExpress.Dialogs.Core.ViewModel;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class CtrlFileView : DevExpress.XtraEditors.XtraUserControl
    {
        public event EventHandler<DevExpress.XtraDialogs.FileExplorerExtensions.CurrentItemChangedEventArgs> CurrentItemChanged;
        public event EventHandler<DevExpress.XtraDialogs.FileExplorerExtensions.SelectionChangedEventArgs> SelectionChanged;
        /// <summary>
        /// Set once in the constructor from Attach; almost every member below reads it, so it must
        /// not be used before the constructor's Attach call.
        /// </summary>
        readonly DevExpress.XtraDialogs.FileExplorerExtensions.GridControlExtension _FileGridControlExtension;

        /// <summary>
        /// Gives 0 when the extension or its selection is null, whereas SelectedPaths gives null in
        /// that case.
        /// </summary>
        public int SelectedCount => this._FileGridControlExtension?.Selection?.Count ?? 0;

        public string CurrentPath
        {
            get
            {
                return _FileGridControlExtension.CurrentPath;
            }
        }

        /// <summary>
        /// InitializeComponent has to run first because it creates mGrid and fileExplorerAssistant,
        /// and ViewMode is set only after Attach because its setter writes to the extension.
        /// </summary>
        public CtrlFileView()
        {
            InitializeComponent();
            _FileGridControlExtension = this.fileExplorerAssistant.Attach(this.mGrid, _FileGridControlExtension_CallBack);
            this.mGrid.KeyDown += MGrid_KeyDown;
            ViewMode = DevExpress.Dialogs.Core.View.ViewMode.MediumIcons;
        }
        /// <summary>
        /// Setting a mode also sets the extension's icon size for it, so callers don't have to.
        /// </summary>
        public DevExpress.Dialogs.Core.View.ViewMode ViewMode
        { 
            get { return _FileGridControlExtension.ViewMode; }
            set 
            {
                _FileGridControlExtension.ViewMode = value;
                // For example, Tiles gives 32 by 32 icons, while MediumIcons (the constructor's
                // default) and Details both give 64 by 64.
                switch (value)
                {
                    case DevExpress.Dialogs.Core.View.ViewMode.Content:
                    case DevExpress.Dialogs.Core.View.ViewMode.SmallIcons:
                    case DevExpress.Dialogs.Core.View.ViewMode.List:
                        this._FileGridControlExtension.IconSize = new Size(16, 16);
                        break;
                    case DevExpress.Dialogs.Core.View.ViewMode.Tiles:
                        this._FileGridControlExtension.IconSize = new Size(32, 32);
                        break;
                    case DevExpress.Dialogs.Core.View.ViewMode.MediumIcons:
                    case DevExpress.Dialogs.Core.View.ViewMode.Details:
                        this._FileGridControlExtension.IconSize = new Size(64, 64);
                        break;
                    case DevExpress.Dialogs.Core.View.ViewMode.LargeIcons:
                        this._FileGridControlExtension.IconSize = new Size(120, 120);
                        break;
                    case DevExpress.Dialogs.Core.View.ViewMode.ExtraLargeIcons:
                        this._FileGridControlExtension.IconSize = new Size(160, 160);
                        break;
                    // Any mode not listed above throws ArgumentOutOfRangeException.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(value), value, "未知的 ViewMode . ");
                }
            }
        }

        public DevExpress.Dialogs.Core.ViewModel.DataSourceItemsType ItemsType
        {
            get 
            { 
                return this._FileGridControlExtension.ItemsType; 
            }
            set
            {
                this._FileGridControlExtension.ItemsType = value;
            }
        }

        /// <summary>
        /// Projects each selected item to its FullPath into a new list; null when the extension has
        /// no selection object.
        /// </summary>
        public IList<string> SelectedPaths
        {
            get {
                var selected = this._FileGridControlExtension.Selection;
                if (selected == null)
                {
                    return null;
                }
                return this._FileGridControlExtension.Selection.Select(x => x.FullPath).ToList(); }
        }
        public string FilterString
        {
            get {
                return _FileGridControlExtension.FilterString;
            }
            set {
                _FileGridControlExtension.FilterString= value;
            }
        }

        /// <summary>
        /// A null, empty or whitespace path opens My Computer instead.
        /// </summary>
        public void SetCurrentPath(string path)
        {
            if ( string.IsNullOrWhiteSpace((path))) {
                 _FileGridControlExtension.SetCurrentSpecialFolder(Environment.SpecialFolder.MyComputer);
                return;
            }
            // When the path is already current, the control moves to My Computer and then back to
            // the path, so the request is carried out as a real navigation.
            if( Utils.Common.StringUtils.EqualsInvariant(_FileGridControlExtension.CurrentPath,path ) )
            {
                _FileGridControlExtension.SetCurrentSpecialFolder(Environment.SpecialFolder.MyComputer);
            }
            _FileGridControlExtension.SetCurrentPath(path);

        }
        public void SetCurrentSpecialFolder(Environment.SpecialFolder specialFolder)
        {
           _FileGridControlExtension.SetCurrentSpecialFolder(specialFolder);
        }
        public void SetCurrentItem(DevExpress.Dialogs.Core.Items.ShellItem item)
        {
           _FileGridControlExtension.SetCurrentItem(item);
        }

        /// <summary>
        /// Looks for the row whose FullPath matches, ignoring culture, in the focused view's data
        /// source. It then clears the selection and focuses and selects that row. It returns false
        /// when the focused view is not a ColumnView or its data source is not a ShellItemLink
        /// sequence.
        /// </summary>
        public bool SelectFile(string fileFullPath)
        {
            var view = this.mGrid.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            if (view == null)
            {
                return false;
            }
            var items = view.DataSource as System.Collections.Generic.IEnumerable<DevExpress.Dialogs.Core.Items.ShellItemLink>;
            if(items==null)
            {
                return false;
            }
            int i = 0;
            // int.MinValue marks that no row matched yet.
            int index = int.MinValue;
            foreach ( var item in items)
            {
                // The loop does not stop at a match, so if several items share the path the last
                // one is selected.
                if ( Utils.Common.StringUtils.EqualsInvariant(item.FullPath, fileFullPath))
                {
                    // i is the position in the data source, and GetRowHandle turns it into the
                    // grid's row handle, which can differ from i, for example when the grid is
                    // sorted.
                    index = view.GetRowHandle(i);
                }
                i = i + 1;
            }
            if ( index != int.MinValue)
            {
                // Clearing first leaves the found row as the only selection even though
                // MultiSelect is on.
                view.ClearSelection();
                view.FocusedRowHandle =index ;
                view.SelectRow( index);
                return true;
            }
            return false;
        }

        public bool CanGoForward
        {
            get {
                return _FileGridControlExtension.CanGoForward;
            }
        }
        public void GoForward()
        {
            _FileGridControlExtension.GoForward();
        }
        public bool CanGoBack
        {
            get {
                return _FileGridControlExtension.CanGoBack;
            }
        }
        public void GoBack()
        {
            _FileGridControlExtension.GoBack();
        }
        public bool CanGoUp
        {
            get {
                return _FileGridControlExtension.CanGoUp;
            }
        }
        /// <summary>
        /// Passes on the extension's result, which callers can check alongside CanGoUp.
        /// </summary>
        public bool GoUp()
        {
            return _FileGridControlExtension.GoUp();
        }

        #region privaet method
        /// <summary>
        /// Forwards the event so subscribers see this control, not the extension, as sender.
        /// </summary>
        void _FileGridControlExtension_CurrentItemChanged(object sender, DevExpress.XtraDialogs.FileExplorerExtensions.CurrentItemChangedEventArgs e)
        {
            CurrentItemChanged?.Invoke(this, e);
        }
        void _FileGridControlExtension_SelectionChanged(object sender, DevExpress.XtraDialogs.FileExplorerExtensions.SelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }
        void MGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is handled, and it deletes whatever the extension has selected.
            if (e.KeyCode == Keys.Delete)
            {
                _FileGridControlExtension.DeleteSelection();
            }
        }
        /// <summary>
        /// Given to Attach so the extension gets multi-select, the forwarded events and grid-view
        /// syncing of the view mode.
        /// </summary>
        private void _FileGridControlExtension_CallBack(DevExpress.XtraDialogs.FileExplorerExtensions.GridControlExtension obj)
        {
            obj.MultiSelect = true;
            obj.CurrentItemChanged += _FileGridControlExtension_CurrentItemChanged;
            obj.SelectionChanged += _FileGridControlExtension_SelectionChanged;
            obj.ViewModeBehavior = DevExpress.Dialogs.Core.ViewModel.ViewModeBehavior.SyncGridView;
        }
        #endregion
    }
}
