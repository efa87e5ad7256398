/*
 * Shows an entity's attachments in a grid, with a toolbar and a context menu to add, open, save,
 * email and delete them. The grid binds through mattachmentsBindingSource. InitData types it to
 * TAttachment, and OnBound points it at the bound entity's Attachments list, so every add and
 * remove made through it lands in the entity. New files come from a file dialog or a file
 * drag-and-drop and all go through AttachFiles. Open, save and email first make sure a local copy
 * exists, downloading it by BinaryFileId when TempLoc is blank or the file is gone. SetReadOnly
 * sets a flag that hides the toolbar and blocks deleting, the context menu and drops.
 */
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.DragDrop;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contracts;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Constants;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.Email;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Windows.DragItems;
using PELDEBEX.Client.Framework.Windows.Forms;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using IAttachment = PELDEBEX.ServerCluster.Object.IAttachment;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlAttachment<TViewModel, TEntity, TAttachment> : CtrlBindable<TViewModel, TEntity>
        where TViewModel : ViewModelBase<TEntity>
        where TEntity : IObjectBase, INotifyPropertyChanged, IAttachments<TAttachment>
        where TAttachment : IAttachment, new()
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Set only by SetReadOnly. It is checked by the Delete key handler, the right-click menu
        /// and the drop effect; opening a file stays allowed.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CtrlAttachment()
        {
            // InitializeComponent must run first, because every Init step below touches the
            // designer-created bars, grid and binding source.
            InitializeComponent();
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            InitControl();
            // InitData must run before any binding, since OnBound later replaces only the data
            // source that InitData set up.
            InitData();
            InitEvent();
        }

        /// <summary>
        /// Runs layout-suspended so the caption, icon and grid changes apply in one pass.
        /// </summary>
        private void InitControl()
        {
            SuspendLayout();

            ChangeUILanguage();

            barManager.Images = ControlIconList.ImageList;
            barAdd.ImageIndex = ControlIconList.Attachment;
            barOpen.ImageIndex = ControlIconList.Open;
            barSaveAs.ImageIndex = ControlIconList.Save;
            barEmail.ImageIndex = ControlIconList.Email;
            barDelete.ImageIndex = ControlIconList.Remove;

            grdAttachment.AllowDrop = true;
            // Keeps sorting, grouping and filter settings out of any saved grid layout.
            grvAttachment.OptionsLayout.StoreDataSettings = false;

            // No row is focused yet, so this starts with the four row actions disabled while Add
            // stays enabled.
            SetButtonEnable();

            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Attachments
        /// </summary>
        protected IList<TAttachment> Attachments
        {
            get { return null; }
        }

        private void InitData()
        {
            // The grid binds to the entity's Attachments list, handed over in OnBound (under Mono a source chained to the
            // entity source by DataMember fails). Adds and removes must go through mattachmentsBindingSource so the grid
            // and the entity list stay in step. Its item type is known from the start, which gives the grid its columns.
            mattachmentsBindingSource.DataSource = typeof(TAttachment);
            grdAttachment.DataSource = mattachmentsBindingSource;
        }

        protected override void OnBound()
        {
            // A missing view model or entity sets the data source to null, which empties the grid
            // instead of throwing.
            mattachmentsBindingSource.DataSource = ViewModel?.Entity?.Attachments;
        }

        private void InitEvent()
        {
            barAdd.ItemClick += BarAdd_ItemClick;
            barSaveAs.ItemClick += BarSaveAs_ItemClick;
            barDelete.ItemClick += BarDelete_ItemClick;
            barOpen.ItemClick += BarOpen_ItemClick;
            barEmail.ItemClick += BarEmail_ItemClick;

            // The Timestamp display handler and the unbound icon column need these hooks; the
            // designer sets up the columns but no handlers.
            grvAttachment.CustomColumnDisplayText += grvAttachment_CustomColumnDisplayText;
            grvAttachment.DoubleClick += grvAttachment_DoubleClick;
            grvAttachment.FocusedRowChanged += grvAttachment_FocusedRowChanged;
            grvAttachment.KeyDown += grvAttachment_KeyDown;
            grvAttachment.MouseUp += grvAttachment_MouseUp;
            grvAttachment.CustomUnboundColumnData += grvAttachment_CustomUnboundColumnData;

            grdAttachment.DragOver += grdAttachment_DragOver;
            grdAttachment.DragDrop += grdAttachment_DragDrop;

            Load += CtrlMAttachment_Load;
        }

        /// <summary>
        /// Registers the control with the drag-drop facade for file drops. GrdAttachment_DropEffect
        /// decides whether a drop is allowed, and GrdAttachment_DropAction receives the dropped
        /// files.
        /// </summary>
        private void CtrlMAttachment_Load(object sender, EventArgs e)
        {
            // Set drag and drop
            PELDEBEX.Client.DragDrop.Facade.
                AddSupportedDrop(
                    this,
                    typeof(OleFileDragItem),
                    DragDropAction.Mail,
                    10,
                    DragDropDataFormats.FileDrop,
                    DataFormats.FileDrop,
                    GrdAttachment_DropEffect,
                    GrdAttachment_DropAction);
        }

        /// <summary>
        /// Get Related Entities, overrided by derived class
        /// </summary>
        protected virtual IEnumerable<EntityView> GetRelatedEntities()
        {
            // The base class has no related entities, so its email always opens a compose window
            // without recipients. An override supplies entities whose addresses become the
            // recipients.
            return new List<EntityView>();
        }

        /// <summary>
        /// Composes an email carrying a copy of the attachment. A null item does nothing. Any
        /// failure while downloading or copying is logged and reported with a warning box.
        /// </summary>
        private void GetEmailList(TAttachment item)
        {
            try
            {
                if (item != null)
                {
                    // Try to copy to temp folder first
                    if (string.IsNullOrWhiteSpace(item.TempLoc) || !File.Exists(item.TempLoc))
                    {
                        item.TempLoc = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(item.BinaryFileId);
                    }

                    // Each call gets a new GUID-named subfolder. The copy then carries the
                    // attachment's display name, and repeated sends never collide with an earlier
                    // copy, which File.Copy without overwrite would refuse.
                    string tempFolder = Path.Combine(Global.Global.TempPath, Guid.NewGuid().ToString());
                    Directory.CreateDirectory(tempFolder);

                    string destPath = Path.Combine(tempFolder, Path.GetFileName(item.AttachmentName));
                    File.Copy(item.TempLoc, destPath);

                    // If the copy is not there after File.Copy, the user is warned and no email is
                    // composed.
                    if (!File.Exists(destPath))
                    {
                        PELDEBEXMessageBox.Show(
                            "Attachment has been removed from TEMP folder.",
                            "Information",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    IList<EntityView> relatedEntities = GetRelatedEntities().ToList();
                    IList<EmailRecipient> recipients = GetAttachmentEmailAddress(relatedEntities);
                    List<string> filePath = new List<string> { destPath };

                    // With no related entities, or none with an address, only the file is
                    // attached. Otherwise the recipients list and an empty string are passed to
                    // the compose arguments.
                    if (relatedEntities.Count == 0 || recipients.Count == 0)
                    {
                        ComposeNewEmailEventArgs args = new ComposeNewEmailEventArgs
                        {
                            AttachedFiles = filePath
                        };

                        Actions.PerformAction(ActionConstants.MAIL, ActionConstants.MAIL_COMPOSE, Global.Global.FrmMain, args);
                    }
                    else
                    {
                        Actions.PerformAction(ActionConstants.MAIL, ActionConstants.MAIL_COMPOSE, Global.Global.FrmMain,
                            new ComposeNewEmailEventArgs(recipients, string.Empty, filePath));
                    }
                }
            }
            catch (Exception x)
            {
                _logger.LogError(x, "Error sending email");

                PELDEBEXMessageBox.Show(
                    "Attachment has been removed from TEMP folder.",
                    "Information",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void grvAttachment_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // The text is left untouched when the row index is int.MinValue or the value is null,
            // so the cast below only ever sees real cell values.
            if (e.ListSourceRowIndex == int.MinValue)
            {
                return;
            }
            if (e.Value == null)
            {
                return;
            }
            if (e.Column == colTimestamp)
            {
                DateTime oDate = (DateTime)e.Value;
                // Attachments added here are stamped with DateTime.UtcNow, so the value is shifted
                // to local time and shown as day/month/year with a 24-hour clock.
                e.DisplayText = oDate.ToLocalTime().ToString("dd/MM/yyyy HH:mm:ss");
            }
        }

        private void grvAttachment_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // colIcon has no backing field, so the grid asks for its value per row. Only reads are
            // served: for "notes.txt" the icon is looked up by ".txt".
            if (e.Column == colIcon && e.IsGetData)
            {
                var value = (TAttachment)e.Row;
                e.Value = ShellIconList.InstanceOf().GetFileIcon(Path.GetExtension(value.AttachmentName));
            }
        }

        private void grvAttachment_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the focused attachment even in read-only mode. Delete is ignored when
            // the control is read-only.
            if (e.KeyCode == Keys.Return)
            {
                OpenSelect();
            }
            else if (e.KeyCode == Keys.Delete && !_readOnly)
            {
                DeleteSelect();
            }
        }

        private void grvAttachment_MouseUp(object sender, MouseEventArgs e)
        {
            if (_readOnly)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The menu appears only when the right-click lands on a row cell. Clicks on
                // headers or empty space show nothing.
                var hit = grvAttachment.CalcHitInfo(e.Location);
                if (hit.InRowCell)
                {
                    popupMenu.ShowPopup(Cursor.Position);
                }
            }
        }

        private void grvAttachment_DoubleClick(object sender, EventArgs e)
        {
            OpenSelect();
        }

        private void grvAttachment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetButtonEnable();
        }

        private void BarAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                AttachFiles(openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// Requires a bound view model with an entity, since it reads ViewModel.Entity.Attachments
        /// directly. A file is skipped when an existing attachment's TempLoc equals its full path.
        /// New items keep the path as given, take the file name as AttachmentName, and get a UTC
        /// timestamp.
        /// </summary>
        private void AttachFiles(IEnumerable<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                bool found = false;
                foreach (TAttachment attachment in ViewModel.Entity.Attachments)
                {
                    if (attachment.TempLoc == Path.GetFullPath(fileName))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    TAttachment attachment = new TAttachment
                    {
                        TempLoc = fileName,
                        AttachmentName = Path.GetFileName(fileName),
                        Timestamp = DateTime.UtcNow
                    };
                    // Adding through the binding source, not the entity list, keeps the grid and
                    // the entity in step.
                    mattachmentsBindingSource.Add(attachment);
                }
            }
            // Raised once after the whole batch, not per file.
            OnPropertyChanged(nameof(Attachments));
        }

        private void BarEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // GetRow yields null when no row is focused; GetEmailList treats that as a no-op.
            TAttachment item = (TAttachment)grvAttachment.GetRow(grvAttachment.FocusedRowHandle);
            GetEmailList(item);
        }

        private void BarOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenSelect();
        }

        private void BarDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteSelect();
        }

        private void BarSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // No null check is made here; the button is enabled only while SetButtonEnable sees a
            // focused data row.
            TAttachment item = (TAttachment)grvAttachment.GetRow(grvAttachment.FocusedRowHandle);

            using (SaveFileDialog sfdSaveAttachment = new SaveFileDialog())
            {
                sfdSaveAttachment.OverwritePrompt = true;
                sfdSaveAttachment.FileName = item.AttachmentName;

                string strExtension = "*" + Path.GetExtension(item.AttachmentName);
                // For "report.pdf" this gives "*.pdf|*.pdf|All files (*.*)|*.*": a filter for the
                // same extension, then all files.
                sfdSaveAttachment.Filter = strExtension + @"|" + strExtension + @"|All files (*.*)|*.*";

                if (sfdSaveAttachment.ShowDialog() != DialogResult.Cancel)
                {
                    // Try to copy to temp folder first
                    if (string.IsNullOrWhiteSpace(item.TempLoc) || !File.Exists(item.TempLoc))
                    {
                        item.TempLoc = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(item.BinaryFileId);
                    }

                    string destPath = sfdSaveAttachment.FileName;
                    // Overwrite is true because the dialog has already asked the user before
                    // choosing an existing file.
                    File.Copy(item.TempLoc, destPath, true);
                }
            }
        }

        private void DeleteSelect()
        {
            // Negative handles mean no data row is focused, so there is nothing to delete.
            if (grvAttachment.FocusedRowHandle < 0)
            {
                return;
            }
            var item = grvAttachment.GetRow(grvAttachment.FocusedRowHandle);
            if (item != null && PELDEBEXMessageBox.Show(
                    LanguageService.GetString(LanguageConstant.MsgConfirmDelete),
                    LanguageService.GetString(LanguageConstant.MsgDelete),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                mattachmentsBindingSource.Remove(item);
                // Buttons are refreshed because removing the row may leave no row focused.
                SetButtonEnable();
                OnPropertyChanged(nameof(Attachments));
            }
        }

        /// <summary>
        /// Process the Open event
        /// </summary>
        private void OpenSelect()
        {
            // Errors before launching, such as no focused row or a failed download, are only
            // logged. Errors while marking or launching the file are also shown to the user.
            try
            {
                var item = (TAttachment)grvAttachment.GetRow(grvAttachment.FocusedRowHandle);
                // Try to copy to temp folder first
                if (string.IsNullOrWhiteSpace(item.TempLoc) || !File.Exists(item.TempLoc))
                {
                    item.TempLoc = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(item.BinaryFileId);
                }

                try
                {
                    // Marks the local copy read-only, so the program that opens it cannot save
                    // changes over it.
                    File.SetAttributes(item.TempLoc, FileAttributes.ReadOnly);
                    ThreadProcess.LaunchShell(item.TempLoc);
                }
                catch (Exception x)
                {
                    _logger.LogError(x, "Error opening file");
                    PELDEBEXMessageBox.Show(
                        x.Message,
                        LanguageService.GetString(LanguageConstant.FileOpen),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception x)
            {
                _logger.LogError(x, "Error opening file");
            }
        }

        /// <summary>
        /// Looks up each entity through CommonDB and keeps only those that are found and have a
        /// non-empty address. Input order is kept, and repeated entities produce repeated
        /// recipients.
        /// </summary>
        private static IList<EmailRecipient> GetAttachmentEmailAddress(IList<EntityView> entityKeys)
        {
            IList<EmailRecipient> recipients = new List<EmailRecipient>();

            foreach (EntityView entityKey in entityKeys)
            {
                IEntityItem entity = CommonDB.GetEntityItem(entityKey.ToEntity());
                string emailAddress = entity?.EmailAddress;
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    var receiver = new EmailRecipient
                    {
                        Name = entity.Name,
                        Address = emailAddress
                    };
                    recipients.Add(receiver);
                }
            }
            return recipients;
        }

        /// <summary>
        /// Create an email, is used to send out a quote email by the system
        /// </summary>
        /// <param name="linkedEntities">List linkedEntities</param>
        /// <param name="quoteFilePath">file path of the quote file</param>
        public static void CreateAttachmentEmail(IList<EntityView> linkedEntities, string quoteFilePath)
        {
            // Same compose rule as GetEmailList, but the given file is attached as is, without a
            // temp copy. linkedEntities must not be null.
            IList<EmailRecipient> recipients = GetAttachmentEmailAddress(linkedEntities);

            List<string> filePath = new List<string> { quoteFilePath };

            if (linkedEntities.Count == 0 || recipients.Count == 0)
            {
                ComposeNewEmailEventArgs args = new ComposeNewEmailEventArgs
                {
                    AttachedFiles = filePath
                };

                Actions.PerformAction(ActionConstants.MAIL, ActionConstants.MAIL_COMPOSE, Global.Global.FrmMain, args);
            }
            else
            {
                Actions.PerformAction(ActionConstants.MAIL, ActionConstants.MAIL_COMPOSE, Global.Global.FrmMain,
                    new ComposeNewEmailEventArgs(recipients, string.Empty, filePath));
            }
        }

        private void GrdAttachment_DropAction(object sender, IDragParam itemInfo)
        {
            if (sender is OleFileDragItem fileObj)
            {
                // The OleFileDragItem registered in Load carries the dropped paths as a string
                // array. They take the same path as files picked in the dialog.
                string[] fileNames = (string[])fileObj.Data;
                AttachFiles(fileNames);
            }
        }

        private DragDropEffects GrdAttachment_DropEffect(object sender, IDragParam itemInfo)
        {
            if (_readOnly)
            {
                return DragDropEffects.None;
            }
            // Link is the effect offered whenever the control is not read-only.
            return DragDropEffects.Link;
        }

        private void grdAttachment_DragDrop(object sender, DragEventArgs e)
        {
            // Both grid drag events are handed to the facade with this control, the same control
            // the Load handler registered.
            PELDEBEX.Client.DragDrop.Facade.DoDropAction(this, e, null);
        }

        private void grdAttachment_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = PELDEBEX.Client.DragDrop.Facade.GetDropEffect(this, e, null);
        }

        /// <summary>
        /// Set ReadOnly attribute of the control
        /// </summary>
        public void SetReadOnly()
        {
            _readOnly = true;
            // Hiding the bar removes Add and the other toolbar buttons. The flag covers the
            // keyboard, menu and drop paths.
            barMain.Visible = false;
        }

        private void SetButtonEnable()
        {
            // Row handles of zero or more are data rows. Any other value disables Delete, Email,
            // Save As and Open together.
            if (grvAttachment.FocusedRowHandle >= 0)
            {
                barDelete.Enabled
                    = barEmail.Enabled
                        = barSaveAs.Enabled
                            = barOpen.Enabled
                                = true;
            }
            else
            {
                barDelete.Enabled
                    = barEmail.Enabled
                        = barSaveAs.Enabled
                            = barOpen.Enabled
                                = false;
            }
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Captions are reloaded from the language service whenever the UI language changes,
            // overwriting the designer defaults.
            barAdd.Caption = LanguageService.GetString(LanguageConstant.MnuAdd);
            barOpen.Caption = LanguageService.GetString(LanguageConstant.MnuOpen);
            barSaveAs.Caption = LanguageService.GetString(LanguageConstant.MnuSaveAs);
            barDelete.Caption = LanguageService.GetString(LanguageConstant.MnuDelete);
            colAttachmentName.Caption = LanguageService.GetString(LanguageConstant.ColNameAttachment);
            colTimestamp.Caption = LanguageService.GetString(LanguageConstant.ColTimeStampAttachment);
        }
    }
}
