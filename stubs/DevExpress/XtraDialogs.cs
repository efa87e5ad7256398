// Stand-in for DevExpress.XtraDialogs file-explorer extensions and DevExpress.Dialogs.Core (DevExpress WinForms, not
// served by any registry): lists the folders and files of the current folder (the drives for My Computer) in the grid
// or tree it is attached to, with back/forward/up history, a file filter, selection and delete.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.View;
using DevExpress.Dialogs.Core.ViewModel;
using DevExpress.XtraDialogs.FileExplorerExtensions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;

namespace DevExpress.Dialogs.Core.Items
{
    /// <summary>A file system item; an empty path stands for My Computer.</summary>
    public class ShellItem
    {
        public ShellItem(string fullPath) { FullPath = fullPath ?? ""; }
        public string FullPath { get; }
        /// <summary>
        /// Names come from the path in this stub: a drive shows as its root, such as C:\, and My
        /// Computer has a fixed English name, where DevExpress shows the names the Windows shell
        /// gives.
        /// </summary>
        public string DisplayName => FullPath.Length == 0 ? "My Computer" : Path.GetFileName(FullPath.TrimEnd(Path.DirectorySeparatorChar)) is string n && n.Length > 0 ? n : FullPath;
        public bool IsFolder => FullPath.Length == 0 || Directory.Exists(FullPath);
        public override string ToString() => DisplayName;
    }

    public class ShellItemLink : ShellItem
    {
        public ShellItemLink(string fullPath) : base(fullPath) { }
        public string Name => DisplayName;
        public string Type => IsFolder ? "Folder" : Path.GetExtension(FullPath);
        public DateTime DateModified => IsFolder ? Directory.GetLastWriteTime(FullPath) : File.GetLastWriteTime(FullPath);
        public string Size => IsFolder ? "" : new FileInfo(FullPath).Length.ToString("N0");
    }
}

namespace DevExpress.Dialogs.Core.View
{
    public enum ViewMode { ExtraLargeIcons, LargeIcons, MediumIcons, SmallIcons, List, Details, Tiles, Content }
}

namespace DevExpress.Dialogs.Core.ViewModel
{
    public enum DataSourceItemsType { FoldersAndFiles, Folders, Files }
    public enum ViewModeBehavior { Default, SyncGridView }
}

namespace DevExpress.XtraDialogs
{
    public class FileExplorerAssistant : Component, ISupportInitialize
    {
        public FileExplorerAssistant() { }
        public FileExplorerAssistant(IContainer container) { container.Add(this); }
        public Control Form { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public GridControlExtension Attach(GridControl grid, Action<GridControlExtension> setup)
        {
            var extension = new GridControlExtension(grid);
            setup?.Invoke(extension);
            extension.SetCurrentSpecialFolder(Environment.SpecialFolder.MyComputer);
            return extension;
        }

        public TreeListExtension Attach(TreeList tree, Action<TreeListExtension> setup)
        {
            var extension = new TreeListExtension(tree);
            setup?.Invoke(extension);
            extension.Reload();
            return extension;
        }
    }
}

namespace DevExpress.XtraDialogs.FileExplorerExtensions
{
    public class CurrentItemChangedEventArgs : EventArgs
    {
        public CurrentItemChangedEventArgs(ShellItem currentItem) { CurrentItem = currentItem; }
        public ShellItem CurrentItem { get; }
    }

    public class SelectionChangedEventArgs : EventArgs { }

    public class GridControlExtension
    {
        private readonly GridControl grid;
        private readonly Stack<string> back = new Stack<string>(), forward = new Stack<string>();
        private string currentPath;
        private string filterString = "";
        private DataSourceItemsType itemsType;

        internal GridControlExtension(GridControl grid)
        {
            this.grid = grid;
            grid.MainView = grid.MainView ?? new XtraGrid.Views.Grid.GridView();
            ((ColumnView)grid.MainView).SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            grid.Grid.CellDoubleClick += (s, e) =>
            {
                var item = e.RowIndex >= 0 ? ((ColumnView)grid.MainView).GetRow(e.RowIndex) as ShellItem : null;
                if (item != null && item.IsFolder) SetCurrentPath(item.FullPath);
            };
        }

        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// ViewMode, IconSize and ViewModeBehavior are only stored in this stub and leave the
        /// grid's rows as they are, where DevExpress switches the item view (icons, list, details
        /// and so on) by them.
        /// </summary>
        public ViewMode ViewMode { get; set; }
        public Size IconSize { get; set; }
        public ViewModeBehavior ViewModeBehavior { get; set; }
        public bool MultiSelect { get => ((ColumnView)grid.MainView).MultiSelect; set => ((ColumnView)grid.MainView).MultiSelect = value; }
        public string CurrentPath => currentPath;
        public DataSourceItemsType ItemsType { get => itemsType; set { itemsType = value; Reload(); } }

        /// <summary>"Text|*.txt;*.log" or "*.txt;*.log": the patterns after the bar, split at ';'.</summary>
        public string FilterString { get => filterString; set { filterString = value ?? ""; Reload(); } }

        public IList<ShellItemLink> Selection =>
            ((ColumnView)grid.MainView).GetSelectedRows().Select(h => ((ColumnView)grid.MainView).GetRow(h)).OfType<ShellItemLink>().ToList();

        public void SetCurrentSpecialFolder(Environment.SpecialFolder folder) =>
            SetCurrentPath(folder == Environment.SpecialFolder.MyComputer ? "" : Environment.GetFolderPath(folder));

        public void SetCurrentItem(ShellItem item) => SetCurrentPath(item?.FullPath ?? "");

        public void SetCurrentPath(string path)
        {
            if (currentPath != null && currentPath != path) { back.Push(currentPath); forward.Clear(); }
            Navigate(path);
        }

        private void Navigate(string path)
        {
            currentPath = path ?? "";
            Reload();
            CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(new ShellItem(currentPath)));
        }

        internal void Reload()
        {
            if (currentPath == null) return;
            grid.DataSource = ListItems(currentPath).ToList();
        }

        private IEnumerable<ShellItemLink> ListItems(string path)
        {
            if (path.Length == 0) return DriveInfo.GetDrives().Select(d => new ShellItemLink(d.Name));
            if (!Directory.Exists(path)) return Enumerable.Empty<ShellItemLink>();
            var folders = itemsType == DataSourceItemsType.Files ? new string[0] : Directory.GetDirectories(path);
            var patterns = filterString.Split('|').Last().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
            var files = itemsType == DataSourceItemsType.Folders ? new string[0] :
                (patterns.Length == 0 ? new[] { "*" } : patterns).SelectMany(p => Directory.GetFiles(path, p)).Distinct();
            return folders.OrderBy(f => f).Concat(files.OrderBy(f => f)).Select(f => new ShellItemLink(f));
        }

        public bool CanGoBack => back.Count > 0;
        public bool CanGoForward => forward.Count > 0;
        public bool CanGoUp => !string.IsNullOrEmpty(currentPath);
        public void GoBack() { if (!CanGoBack) return; forward.Push(currentPath); Navigate(back.Pop()); }
        public void GoForward() { if (!CanGoForward) return; back.Push(currentPath); Navigate(forward.Pop()); }

        public bool GoUp()
        {
            if (!CanGoUp) return false;
            SetCurrentPath(Path.GetDirectoryName(currentPath.TrimEnd(Path.DirectorySeparatorChar)) ?? "");
            return true;
        }

        public void DeleteSelection()
        {
            foreach (var item in Selection)
            {
                if (Directory.Exists(item.FullPath)) Directory.Delete(item.FullPath, true);
                else if (File.Exists(item.FullPath)) File.Delete(item.FullPath);
            }
            Reload();
        }
    }

    /// <summary>The roots of a folder tree; the tree reloads when they change.</summary>
    public class RootNodeCollection : System.Collections.ObjectModel.Collection<ShellItem>
    {
        private readonly Action changed;
        internal RootNodeCollection(Action changed) { this.changed = changed; }
        protected override void InsertItem(int index, ShellItem item) { base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    public class PathNode : ShellItem { public PathNode(string path) : base(path) { } }

    public class EnvironmentSpecialFolderNode : ShellItem
    {
        public EnvironmentSpecialFolderNode(Environment.SpecialFolder folder) : base(Environment.GetFolderPath(folder)) { }
    }

    /// <summary>Folder tree: each root node with its sub-folders, loaded into the tree list's table.</summary>
    public class TreeListExtension
    {
        private readonly TreeList tree;
        private readonly System.Data.DataTable table = new System.Data.DataTable();

        internal TreeListExtension(TreeList tree)
        {
            this.tree = tree;
            RootNodes = new RootNodeCollection(() => Reload());
            table.Columns.Add("ID"); table.Columns.Add("ParentID"); table.Columns.Add("Name");
            tree.KeyFieldName = "ID"; tree.ParentFieldName = "ParentID"; tree.RootValue = "";
            tree.FocusedNodeChanged += (s, e) =>
            {
                if (e.Node != null) CurrentItemChanged?.Invoke(null, new CurrentItemChangedEventArgs(new ShellItem((string)e.Node["ID"])));
            };
        }

        public RootNodeCollection RootNodes { get; }
        public bool AutoExpandToCurrent { get; set; }
        public event EventHandler<CurrentItemChangedEventArgs> CurrentItemChanged;

        public string CurrentPath
        {
            get => (string)tree.FocusedNode?["ID"] ?? "";
            set
            {
                if (tree.FindNodeByKeyID(value) == null && Directory.Exists(value)) { AddFolder(value, Path.GetDirectoryName(value) ?? ""); Reload(false); }
                tree.FocusedNode = tree.FindNodeByKeyID(value);
            }
        }

        public void SetCurrentItem(ShellItem item) => CurrentPath = item?.FullPath ?? "";

        internal void Reload(bool fill = true)
        {
            if (fill)
            {
                table.Rows.Clear();
                // Roots are loaded only two folder levels deep here, and deeper folders are added
                // only when one is set as CurrentPath, where the DevExpress tree fetches a
                // folder's children when its node is expanded.
                foreach (var root in RootNodes) AddFolder(root.FullPath, "", 2);
            }
            tree.DataSource = table;
        }

        private void AddFolder(string path, string parent, int depth = 1)
        {
            if (table.Select($"ID = '{path.Replace("'", "''")}'").Length > 0) return;
            table.Rows.Add(path, parent, new ShellItem(path).DisplayName);
            if (depth <= 0) return;
            try { foreach (var sub in Directory.GetDirectories(path)) AddFolder(sub, path, depth - 1); }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }
    }
}
