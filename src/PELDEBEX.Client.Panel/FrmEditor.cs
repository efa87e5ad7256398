/*
 * A generic editor window binds a view model of one entity to the bindable controls nested in its
 * form, tracks unsaved changes and saves through an object store. Binding hands the view model to
 * the binding source and to each bindable control it finds. Their change notifications mark the
 * view model changed and add an asterisk to the title. Saving has the controls parse their input
 * back, lets a derived editor veto, stores the entity and rebinds the returned copy. Closing with
 * unsaved changes asks whether to save, and a close that goes ahead stores the layout and the
 * top-most choice. A small holder class for custom-field metadata sits alongside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Extension;
using ObjectExtension = PELDEBEX.ServerCluster.Extension.ObjectExtension;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Global;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
namespace PELDEBEX.Client.Panel
{
    public partial class FrmEditor<TViewModel, TEntity> : XtraForm, IBindable<TViewModel> where TViewModel : ViewModelBase<TEntity> where TEntity : class, IObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Created per concrete editor type, because DeclaringType comes from the generic
        /// constructor.
        /// </summary>
        private readonly ILogger Logger;
        /// <summary>
        /// Backing value for ObjectDB; it is read only through that virtual property, so a derived
        /// editor can supply its own store.
        /// </summary>
        private readonly IObjectDB<TEntity> objectDB;
        /// <summary>
        /// Backing value for the virtual ItemListConfig property, which receives the TopMost choice
        /// on close.
        /// </summary>
        private readonly ItemListConfig itemListConfig;
        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        protected CheckEdit m_chkTopMost;
        private GroupBox GroupBox1;
        protected SimpleButton m_btnApply;
        protected XtraTabPage m_tpgSharing;
        protected XtraTabControl m_tabMain;
        protected PictureBox m_imgHeader;
        protected LabelControl m_lblTitle;
        protected XtraTabPage m_tpgDetails;
        /// <summary>
        /// Bound first to the view model type and later to the live view model; non-CtrlBindable
        /// bindable children bind through it.
        /// </summary>
        protected BindingSource m_bdsViewModel;
        /// <summary>
        /// Wait form shown during a store call; HideProgress checks visibility, so closing it twice
        /// is harmless.
        /// </summary>
        private SplashScreenManager splashWaiting;
        /// <summary>
        /// InitializeComponent must run first, because the later steps read the controls it
        /// creates; events are wired last.
        /// </summary>
        public FrmEditor()
        {
            Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            InitializeComponent();
            InitializeUI();
            InitializeDataBind();
            InitializeUIEvent();
        }
        /// <summary>
        /// Suspend and resume batch the icon changes into a single layout pass.
        /// </summary>
        private void InitializeUI()
        {
            this.SuspendLayout();
            this.m_tabMain.Images = ControlIconList.ImageList;
            this.m_tpgSharing.ImageIndex = ControlIconList.CategorySharing;
            this.ResumeLayout();
            this.PerformLayout();
        }
        private void InitializeDataBind()
        {
            // A Type as DataSource exposes the view model's properties, so the IsChanged binding
            // can be created before any real view model is bound.
            m_bdsViewModel.DataSource = typeof(TViewModel);
            // Apply is enabled only while the view model reports unsaved changes; the button never writes the flag
            // (Mono validates every bound control on close, which would write a stale Enabled back).
            Binding applyEnabled=m_btnApply.DataBindings.Add("Enabled",m_bdsViewModel,"IsChanged",false,DataSourceUpdateMode.Never);
            // Mono's bindings do not read an item again when it reports a change, so the button reads IsChanged on each.
            m_bdsViewModel.ListChanged += (sender,e) => { if (e.ListChangedType == ListChangedType.ItemChanged) applyEnabled.ReadValue(); };
            // Two-way binding: ticking the box changes the form's TopMost at once, and a TopMost
            // set in code shows in the box.
            m_chkTopMost.DataBindings.Add("Checked",this,"TopMost",true,DataSourceUpdateMode.OnPropertyChanged);
        }
        private void InitializeUIEvent()
        {
            LanguageService.LanguageChanged += HandleLanguageChanged;
            this.m_tabMain.SelectedPageChanged += new TabPageChangedEventHandler(HandleSelectedPageChanged);
            this.Activated += new EventHandler(HandleActivated);
            this.LostFocus += new EventHandler(HandleLostFocus);
            this.Closing += new CancelEventHandler(HandleClosing);
            this.btnCancel.Click += new EventHandler(HandleSaveAndCloseClick);
            this.btnOK.Click += new EventHandler(HandleCloseClick);
            this.m_btnApply.Click += new EventHandler(HandleApplyClick);
        }
        /// <summary>
        /// Runs for the button named btnCancel, which is also the AcceptButton, so Enter takes this
        /// path. The button is disabled during the save so a second click cannot start another
        /// save. A failed save enables it again.
        /// </summary>
        private void HandleSaveAndCloseClick(object sender,EventArgs e)
        {
            this.btnCancel.Enabled = false;
            if (Save())
            {
                // Save has cleared IsChanged by now, so HandleClosing closes without asking.
                this.Close();
                return;
            }
            this.btnCancel.Enabled = true;
        }
        /// <summary>
        /// Returns true when there is nothing to save or the store call succeeds. It returns false
        /// when OnSaving vetoes, in which case no message is shown, or when an exception is caught,
        /// in which case an error box is shown. The caller's TopMost value is restored in every
        /// case.
        /// </summary>
        private bool Save()
        {
            bool topMost = this.TopMost;
            try
            {
                // Skips Parse, OnSaving and the store call when nothing changed.
                if (false == ViewModel.IsChanged) return true;
                // Moves control input into the view model before the veto and the store call see
                // it.
                Parse();
                if (OnSaving())
                {
                    // Dropping TopMost lets the wait form and any error box appear above the
                    // editor; the finally block restores it.
                    this.TopMost = false;
                    ShowProgress();
                    // The returned entity replaces the edited one, so later saves work on what the
                    // store handed back.
                    ViewModel.Entity = ObjectDB.SaveOrUpdate(ViewModel.Entity);
                    OnSaved();
                    // Cleared before the title is set, so the title loses its asterisk.
                    ViewModel.IsChanged = false;
                    SetFormTitle(ViewModel?.Title);
                    // Rebinding points the controls at the new entity and re-evaluates the sharing
                    // tab.
                    BindViewModel(ViewModel);
                    return true;
                }
            } catch(Exception ex)
            {
                HideProgress();
                Logger.LogError(ex,"Save(TViewModel viewModel)");
                // The short message holds the error text truncated with a limit of 100, and the
                // detail holds the full text.
                string message=LanguageService.GetString("Lang.004554",StringUtils.Truncate(Environment.NewLine + ex.Message,100));
                string detail=LanguageService.GetString("Lang.004576",ex.Message);
                PELDEBEXMessageBox.Show(message,detail,MessageBoxButtons.OK,MessageBoxIcon.Hand);
            } finally
            {
                HideProgress();
                this.TopMost = topMost;
            }
            return false;
        }
        protected virtual bool OnSaving()
        {
            return true;
        }
        protected virtual void OnSaved()
        {
        }
        protected virtual void ShowProgress()
        {
            this.splashWaiting.ShowWaitForm();
        }
        protected virtual void HideProgress()
        {
            if (this.splashWaiting.IsSplashFormVisible)
            {
                this.splashWaiting.CloseWaitForm();
            }
        }
        private void HandleCloseClick(object sender,EventArgs e)
        {
            this.Close();
        }
        private void HandleApplyClick(object sender,EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Yes saves and keeps the window open if the save fails. No closes and drops the changes.
        /// Cancel keeps the window open. A close that goes ahead stores the layout under the entity
        /// type name and "FrmEditor", and writes TopMost into ItemListConfig before saving the item
        /// list config.
        /// </summary>
        private void HandleClosing(object sender,CancelEventArgs e)
        {
            if (ViewModel?.IsChanged ?? false)
            {
                string message=LanguageService.GetString("Lang.004602");
                string caption=LanguageService.GetString("Lang.004626");
                DialogResult result=PELDEBEXMessageBox.Show(this,message,caption,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    if (false == Save())
                    {
                        e.Cancel = true;
                    }
                } else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            if (!e.Cancel)
            {
                PELDEBEX.Client.Config.Layout.InstanceOf().SaveLayout(typeof(TEntity).Name,"FrmEditor",this);
                ItemListConfig.TopMost = this.TopMost;
                ItemList.InstanceOf().SaveConfig();
            }
        }
        /// <summary>
        /// Reads the layout stored by HandleClosing with the same key pair, so a derived editor
        /// calls it to restore size and position.
        /// </summary>
        protected void LoadLayout()
        {
            PELDEBEX.Client.Config.Layout.InstanceOf().LoadLayout(typeof(TEntity).Name,"FrmEditor",this);
        }
        private void HandleSelectedPageChanged(object sender,TabPageChangedEventArgs e)
        {
            SetDefaultFocus();
        }
        private void HandleLostFocus(object sender,EventArgs e)
        {
            SetDefaultFocus();
        }
        private void HandleActivated(object sender,EventArgs e)
        {
            SetDefaultFocus();
        }
        /// <summary>
        /// Called on activation, focus loss and tab switch; a derived editor overrides it to choose
        /// the control that gets focus.
        /// </summary>
        protected virtual void SetDefaultFocus()
        {
        }
        /// <summary>
        /// The chained assignment sets the checkbox and the form's TopMost to the view model's
        /// value before binding.
        /// </summary>
        public void Bind(TViewModel viewModel)
        {
            this.TopMost = this.m_chkTopMost.Checked = viewModel.TopMost;
            BindViewModel(viewModel);
        }
        /// <summary>
        /// The sharing tab is enabled and shown only when the entity implements IOwnerBase and the
        /// current user holds Delete on its owner. Example: an entity without an owner leaves
        /// canShare false, and the tab is hidden. OnBound runs last, so overrides see fully bound
        /// controls.
        /// </summary>
        private void BindViewModel(TViewModel viewModel)
        {
            m_bdsViewModel.DataSource = viewModel;
            BindingCtrls(viewModel);
            SetFormTitle(viewModel.Title);
            IOwnerBase owner=viewModel.Entity as IOwnerBase;
            bool canShare=false;
            if (owner != null)
            {
                canShare = PermissionDB.IsAuthorized(new OwnerItem(ItemType.User, owner.OwnerId),AccessRight.Delete);
            }
            m_tpgSharing.Enabled = canShare;
            m_tpgSharing.PageVisible = canShare;
            OnBound();
        }
        protected virtual void OnBound()
        {
        }
        /// <summary>
        /// Walks the control tree depth first with an explicit stack, so deep nesting does not use
        /// recursion. Only controls that have children are pushed, so a bindable control with no
        /// child controls of its own is not visited. Siblings are handled in reverse of their
        /// Controls order.
        /// </summary>
        public virtual void Parse()
        {
            Stack<Control> pending=new Stack<Control>();
            foreach (Control control in this.Controls)
            {
                if (control.HasChildren)
                {
                    pending.Push(control);
                }
            }
            while (pending.Count > 0)
            {
                Control current=pending.Pop();
                if (current is CtrlBindable<TViewModel,TEntity> bindableCtrl)
                {
                    bindableCtrl.Parse();
                }
                foreach (Control child in current.Controls)
                {
                    if (child.HasChildren)
                    {
                        pending.Push(child);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same walk as Parse. A CtrlBindable gets the view model directly, while any
        /// other IBindable binds through the shared binding source. Both report edits through
        /// HandleChildPropertyChanged.
        /// </summary>
        private void BindingCtrls(TViewModel viewModel)
        {
            Stack<Control> pending=new Stack<Control>();
            foreach (Control control in this.Controls)
            {
                if (control.HasChildren)
                {
                    pending.Push(control);
                }
            }
            while (pending.Count > 0)
            {
                Control current=pending.Pop();
                if (current is CtrlBindable<TViewModel,TEntity> bindableCtrl)
                {
                    bindableCtrl.Bind(viewModel);
                    bindableCtrl.PropertyChanged += new PropertyChangedEventHandler(HandleChildPropertyChanged);
                } else if (current is IBindable bindable)
                {
                    bindable.Bind(m_bdsViewModel);
                    bindable.PropertyChanged += new PropertyChangedEventHandler(HandleChildPropertyChanged);
                }
                foreach (Control child in current.Controls)
                {
                    if (child.HasChildren)
                    {
                        pending.Push(child);
                    }
                }
            }
        }
        /// <summary>
        /// Any edit in a child control marks the view model dirty and refreshes the title so it
        /// gains the asterisk.
        /// </summary>
        private void HandleChildPropertyChanged(object sender,PropertyChangedEventArgs e)
        {
            ViewModel.IsChanged = true;
            SetFormTitle(ViewModel?.Title);
        }
        protected virtual IObjectDB<TEntity> ObjectDB
        {
            get
            {
                return objectDB;
            }
        }
        /// <summary>
        /// A derived editor overrides this to name the entity in the title and in the localized
        /// captions.
        /// </summary>
        protected virtual string EntityName
        {
            get
            {
                return string.Empty;
            }
        }
        protected virtual ItemListConfig ItemListConfig
        {
            get
            {
                return itemListConfig;
            }
        }
        /// <summary>
        /// Uses one of two localized formats depending on whether the title is empty, with the
        /// entity name as argument 0 and the title as argument 1. An asterisk is appended while
        /// IsChanged is true, so an edited record's title ends in "*".
        /// </summary>
        protected void SetFormTitle(string title)
        {
            string format=string.IsNullOrEmpty(title) ? LanguageService.GetString("Lang.004698"): LanguageService.GetString("Lang.004668");
            this.Text = string.Format(format,EntityName,title) + ((ViewModel?.IsChanged ?? false) ? "*" : string.Empty);
        }
        /// <summary>
        /// The language event may be raised off the UI thread; BeginInvoke queues the caption
        /// update on the form's thread without blocking the sender.
        /// </summary>
        private void HandleLanguageChanged(object sender,string languageName)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(ChangeUILanguage));
            } else
            {
                ChangeUILanguage();
            }
        }
        protected void ChangeUILanguage()
        {
            OnLanguageChanged();
        }
        /// <summary>
        /// The closing SetFormTitle call sets the window text again with the current title and
        /// dirty marker.
        /// </summary>
        protected virtual void OnLanguageChanged()
        {
            this.Text = LanguageService.GetString("Lang.004684",EntityName?.ToLower());
            this.m_lblTitle.Text = LanguageService.GetString("Lang.004712",EntityName?.ToLower());
            this.btnCancel.Text = LanguageService.GetString("Lang.004760");
            this.btnOK.Text = LanguageService.GetString("Lang.004784");
            this.m_btnApply.Text = LanguageService.GetString("Lang.004812");
            this.m_chkTopMost.Properties.Caption = LanguageService.GetString("Lang.004834");
            this.m_tpgDetails.Text = LanguageService.GetString("Lang.004878");
            this.m_tpgSharing.Text = LanguageService.GetString("Lang.004912");
            SetFormTitle(ViewModel?.Title);
        }
        /// <summary>
        /// Unsubscribing from the static language event stops it from holding the form alive and
        /// calling into a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= HandleLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// btnCancel is the AcceptButton and btnOK is the CancelButton, so Escape closes through
        /// HandleClosing and its save prompt. The form and the checkbox both start top-most. The
        /// wait form waits 500 ms before closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.splashWaiting = new SplashScreenManager(this,typeof(ProgressForm),false,true);
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.m_imgHeader = new PictureBox();
            this.m_lblTitle = new LabelControl();
            this.m_chkTopMost = new CheckEdit();
            this.GroupBox1 = new GroupBox();
            this.m_btnApply = new SimpleButton();
            this.m_tabMain = new XtraTabControl();
            this.m_tpgDetails = new XtraTabPage();
            this.m_tpgSharing = new XtraTabPage();
            this.m_bdsViewModel = new BindingSource();
            ((ISupportInitialize)this.m_imgHeader).BeginInit();
            ((ISupportInitialize)this.m_chkTopMost.Properties).BeginInit();
            ((ISupportInitialize)this.m_tabMain).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((ISupportInitialize)this.m_bdsViewModel).BeginInit();
            this.SuspendLayout();
            this.splashWaiting.ClosingDelay = 500;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(525,573);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75,23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(444,573);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75,23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.m_imgHeader.Location = new System.Drawing.Point(15,11);
            this.m_imgHeader.Name = "m_imgHeader";
            this.m_imgHeader.Size = new System.Drawing.Size(32,32);
            this.m_imgHeader.SizeMode = PictureBoxSizeMode.StretchImage;
            this.m_imgHeader.TabIndex = 54;
            this.m_imgHeader.TabStop = false;
            this.m_lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblTitle.Location = new System.Drawing.Point(63,19);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(500,13);
            this.m_lblTitle.TabIndex = 5;
            this.m_lblTitle.Text = "Create New";
            this.m_chkTopMost.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_chkTopMost.EditValue = true;
            this.m_chkTopMost.Location = new System.Drawing.Point(591,12);
            this.m_chkTopMost.Name = "m_chkTopMost";
            this.m_chkTopMost.Properties.AutoWidth = true;
            this.m_chkTopMost.Properties.Caption = "总在前面";
            this.m_chkTopMost.Size = new System.Drawing.Size(90,19);
            this.m_chkTopMost.TabIndex = 4;
            this.GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.GroupBox1.Location = new System.Drawing.Point(12,54);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(672,4);
            this.GroupBox1.TabIndex = 6;
            this.GroupBox1.TabStop = false;
            this.m_btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnApply.DialogResult = DialogResult.Cancel;
            this.m_btnApply.Location = new System.Drawing.Point(606,573);
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.Size = new System.Drawing.Size(75,23);
            this.m_btnApply.TabIndex = 3;
            this.m_btnApply.Text = "应用";
            this.m_tabMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tabMain.Location = new System.Drawing.Point(12,79);
            this.m_tabMain.Name = "m_tabMain";
            this.m_tabMain.SelectedTabPage = this.m_tpgDetails;
            this.m_tabMain.Size = new System.Drawing.Size(672,490);
            this.m_tabMain.TabIndex = 0;
            this.m_tabMain.TabPages.AddRange(new XtraTabPage[] { this.m_tpgDetails,this.m_tpgSharing });
            this.m_tpgDetails.Name = "m_tpgDetails";
            this.m_tpgDetails.Size = new System.Drawing.Size(666,462);
            this.m_tpgDetails.Text = "Details";
            this.m_tpgSharing.Name = "m_tpgSharing";
            this.m_tpgSharing.Size = new System.Drawing.Size(666,462);
            this.m_tpgSharing.Text = "Sharing";
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f,13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(694,608);
            this.Controls.Add(this.m_tabMain);
            this.Controls.Add(this.m_btnApply);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.m_chkTopMost);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_imgHeader);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new System.Drawing.Size(355,323);
            this.Name = "FrmEditor";
            this.Text = "FrmEditor";
            this.TopMost = true;
            ((ISupportInitialize)this.m_imgHeader).EndInit();
            ((ISupportInitialize)this.m_chkTopMost.Properties).EndInit();
            ((ISupportInitialize)this.m_tabMain).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((ISupportInitialize)this.m_bdsViewModel).EndInit();
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Plain holder that groups entity metadata, an object extension and a meta type. It does no
    /// validation, so any of the three may be null.
    /// </summary>
    public class CustomFieldsData
    {
        private List<IEntityMeta> metadatas;
        private ObjectExtension extension;
        private MetaType metaType;
        public List<IEntityMeta> Metadatas
        {
            get
            {
                return metadatas;
            }
            set
            {
                metadatas = value;
            }
        }
        public ObjectExtension Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }
        public MetaType MetaType
        {
            get
            {
                return metaType;
            }
            set
            {
                metaType = value;
            }
        }
    }
}
