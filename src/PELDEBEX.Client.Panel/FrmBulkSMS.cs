/*
 * Runs a two-page DevExpress wizard for building a bulk SMS: the first page holds the tag
 * configuration control and the second the value configuration control. Bind puts the form's view
 * model into the binding source and hands its two child view models to those controls. When the
 * user moves onto the value page, the form asks the view model to refresh its value part and
 * rebinds the value control, so that page reflects the tag page. Captions come from
 * LanguageService and are reapplied whenever the language changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public class FrmBulkSMS : XtraForm, IBindable<FrmBulkSMSViewModel>
    {
        private System.ComponentModel.IContainer components;
        protected BindingSource m_bdsViewModel;
        private BindingSource bindingSource1;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WizardPage wzPageTag;
        private DevExpress.XtraWizard.WizardPage wzPageValue;
        private CtrlBulkSMSTagConfig ctrlBulkSMSTagConfig1;
        private CtrlBulkSMSValueConfig ctrlBulkSMSValueConfig1;

        /// <summary>
        /// InitializeComponent must run first because the later steps read controls it creates.
        /// </summary>
        public FrmBulkSMS()
        {
            InitializeComponent();
            InitProperties();
            InitBinding();
            InitEvents();
        }

        #region View

        private void InitProperties()
        {
            SuspendLayout();

            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SMS]);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        #endregion

        #region Binding

        private void InitBinding()
        {
            // A Type as DataSource exposes the view model's shape before any instance exists; Bind
            // replaces it with the real object.
            m_bdsViewModel.DataSource = typeof(FrmBulkSMSViewModel);
        }

        private void InitEvents()
        {
            // This subscription to a class-level event keeps the form referenced until Dispose
            // removes it.
            LanguageService.LanguageChanged += LanguageService_LanguageChanged;

            wizardControl1.SelectedPageChanging += WizardControl1_SelectedPageChanging;
        }

        /// <summary>
        /// Call this before the user navigates, since the page-change handler does nothing until an
        /// instance is bound.
        /// </summary>
        public void Bind(FrmBulkSMSViewModel viewModel)
        {
            DataBind(viewModel);
        }

        /// <summary>
        /// Binding runs one way only, from view model to controls, so there is nothing to read
        /// back.
        /// </summary>
        public void Parse()
        {
            // No two-way binding needed
        }

        private void DataBind(FrmBulkSMSViewModel e)
        {
            m_bdsViewModel.DataSource = e;

            ctrlBulkSMSTagConfig1.Bind(e.CtrlBulkSMSTagConfigViewModel);
            ctrlBulkSMSValueConfig1.Bind(e.CtrlBulkSMSValueConfigViewModel);
        }

        private void WizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // The cast yields null while DataSource still holds the Type set in InitBinding, so
            // navigation before Bind is ignored.
            var viewModel = m_bdsViewModel.DataSource as FrmBulkSMSViewModel;
            if (viewModel == null) return;

            // e.Page is the page being moved to; going back to the tag page triggers no refresh.
            if (e.Page == wzPageValue)
            {
                viewModel.RefreshValueViewModel();
                // Rebinding lets the control show whatever CtrlBulkSMSValueConfigViewModel holds
                // after the refresh.
                ctrlBulkSMSValueConfig1.Bind(viewModel.CtrlBulkSMSValueConfigViewModel);
            }
        }

        #endregion

        #region Language

        private void LanguageService_LanguageChanged(object sender, string language)
        {
            // The event may be raised off the UI thread; BeginInvoke queues the update on the
            // form's thread without blocking the sender.
            if(InvokeRequired)
            {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else
            {
                ChangeUILanguage();
            }
        }

        protected void ChangeUILanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// Runs once during construction and again after every language change; subclasses can
        /// override it to translate more text.
        /// </summary>
        protected virtual void OnLanguageChanged()
        {
            Text = LanguageService.GetString("Bulk SMS");

            wizardControl1.PreviousText = LanguageService.GetString("Back");
            wizardControl1.NextText = LanguageService.GetString("Next");
            wizardControl1.CancelText = LanguageService.GetString("Cancel");
            wizardControl1.FinishText = LanguageService.GetString("Finish");

            wzPageTag.Text = LanguageService.GetString("Instructions");
            wzPageTag.DescriptionText = LanguageService.GetString("Drag the appropriate content elements from the supplied list, to the message window, to build your message");

            wzPageValue.Text = LanguageService.GetString("Specify values or choose a datasource for the message content's.");
            wzPageValue.DescriptionText = LanguageService.GetString("Either enter the correct data into the text-boxes, or choose the appropriate datasource option for the data to be obtained from GoldMine. Ensure that all datasource values have been satisfied before continuing");
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                // Detaching from the class-level event stops a disposed form from being kept alive
                // or called back.
                LanguageService.LanguageChanged -= LanguageService_LanguageChanged;

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindingSource1 = new BindingSource(components);
            m_bdsViewModel = new BindingSource(components);
            wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            wzPageTag = new DevExpress.XtraWizard.WizardPage();
            ctrlBulkSMSTagConfig1 = new CtrlBulkSMSTagConfig();
            wzPageValue = new DevExpress.XtraWizard.WizardPage();
            ctrlBulkSMSValueConfig1 = new CtrlBulkSMSValueConfig();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            wizardControl1.SuspendLayout();
            wzPageTag.SuspendLayout();
            wzPageValue.SuspendLayout();
            SuspendLayout();

            wizardControl1.Controls.Add(wzPageTag);
            wizardControl1.Controls.Add(wzPageValue);
            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] { wzPageTag, wzPageValue });
            wizardControl1.Size = new System.Drawing.Size(800, 450);

            wzPageTag.Controls.Add(ctrlBulkSMSTagConfig1);
            wzPageTag.Name = "wzPageTag";
            wzPageTag.Size = new System.Drawing.Size(768, 307);
            wzPageTag.Text = "Instructions";

            ctrlBulkSMSTagConfig1.Dock = DockStyle.Fill;
            ctrlBulkSMSTagConfig1.Location = new System.Drawing.Point(0, 0);
            ctrlBulkSMSTagConfig1.Name = "ctrlBulkSMSTagConfig1";
            ctrlBulkSMSTagConfig1.Size = new System.Drawing.Size(768, 307);
            ctrlBulkSMSTagConfig1.TabIndex = 0;

            wzPageValue.Controls.Add(ctrlBulkSMSValueConfig1);
            wzPageValue.Name = "wzPageValue";
            wzPageValue.Size = new System.Drawing.Size(768, 307);

            ctrlBulkSMSValueConfig1.Dock = DockStyle.Fill;
            ctrlBulkSMSValueConfig1.Location = new System.Drawing.Point(0, 0);
            ctrlBulkSMSValueConfig1.Name = "ctrlBulkSMSValueConfig1";
            ctrlBulkSMSValueConfig1.Size = new System.Drawing.Size(768, 307);
            ctrlBulkSMSValueConfig1.TabIndex = 0;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(wizardControl1);
            Name = "FrmBulkSMS";
            Text = "FrmBulkSMS";

            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_bdsViewModel).EndInit();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            wzPageTag.ResumeLayout(false);
            wzPageValue.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
