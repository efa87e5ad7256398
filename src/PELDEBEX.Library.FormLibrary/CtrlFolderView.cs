/*
 * Wraps a DevExpress tree list in a user control that shows a folder tree, starting at the
 * Desktop, through a FileExplorerAssistant. The constructor attaches the assistant to the tree.
 * The extension it returns backs CurrentPath, SetRootNode and SetCurrentItem, and the control
 * re-raises that extension's CurrentItemChanged event as its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraDialogs;
using DevExpress.XtraDialogs.FileExplorerExtensions;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace PELDEBEX.Library.FormLibrary
{
    public class CtrlFolderView : XtraUserControl
    {
        public event EventHandler<CurrentItemChangedEventArgs>? CurrentItemChanged;

        private readonly TreeListExtension _xtraTreeListExtension;

        private IContainer? components = null;
        private FileExplorerAssistant xtraFileExplorerAssistant;
        private TreeList xtraEmployees;

        public CtrlFolderView()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which creates both the assistant and the tree
            // being attached.
            this._xtraTreeListExtension = xtraFileExplorerAssistant.Attach(xtraEmployees, extension =>
            {
                extension.AutoExpandToCurrent = true;
                extension.RootNodes.Add(new EnvironmentSpecialFolderNode(Environment.SpecialFolder.Desktop));
                extension.CurrentItemChanged += FileExplorerExtension_CurrentItemChanged;
            });
        }

        public string CurrentPath
        {
            get
            {
                return this._xtraTreeListExtension.CurrentPath;
            }
            set
            {
                this._xtraTreeListExtension.CurrentPath = value;
            }
        }

        public void SetRootNode(string path)
        {
            // Clearing first leaves the given path as the only root, replacing the Desktop node
            // added in the constructor.
            this._xtraTreeListExtension.RootNodes.Clear();
            this._xtraTreeListExtension.RootNodes.Add(new PathNode(path));
        }

        public void SetCurrentItem(DevExpress.Dialogs.Core.Items.ShellItem item)
        {
            this._xtraTreeListExtension.SetCurrentItem(item);
        }

        private void FileExplorerExtension_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // Subscribers receive null as the sender rather than this control, and the extension's
            // event arguments unchanged.
            CurrentItemChanged?.Invoke(null, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the assistant, which InitializeComponent creates with it, so
                // disposing the container disposes the assistant too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraFileExplorerAssistant = new DevExpress.XtraDialogs.FileExplorerAssistant(this.components);
            this.xtraEmployees = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.xtraFileExplorerAssistant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraEmployees)).BeginInit();
            this.SuspendLayout();
            this.xtraFileExplorerAssistant.Form = this;
            this.xtraEmployees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraEmployees.Location = new System.Drawing.Point(0, 0);
            this.xtraEmployees.Name = "xtraEmployees";
            this.xtraEmployees.Size = new System.Drawing.Size(441, 264);
            this.xtraEmployees.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraEmployees);
            this.Name = "CtrlFolderView";
            this.Size = new System.Drawing.Size(441, 264);
            ((System.ComponentModel.ISupportInitialize)(this.xtraFileExplorerAssistant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraEmployees)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
