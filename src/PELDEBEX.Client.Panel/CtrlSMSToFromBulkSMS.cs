/*
 * Shows the recipients of a bulk SMS as a title label and a value label. Bind sets the value label
 * once, from the view model's ToInfo. The title text comes from the ID_MOBILE_NO language key and
 * is refreshed on each language change until Dispose unhooks the handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.SMS.Interface;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

public class CtrlSMSToFromBulkSMS : CtrlBase, IBindable<CtrlSMSToFromBulkSMSViewModel>
{
	private IContainer components;

	private Label lblMobileNo;

	private Label lblMobileNoTitle;

	protected BindingSource m_bdsViewModel;

	public CtrlSMSToFromBulkSMS()
	{
		InitializeComponent();
		InitializeController();
		InitializeResource();
		InitializeBinding();
		InitializeEvent();
	}

	private void InitializeController()
	{
		SuspendLayout();
		ChangeUILanguage();
		ResumeLayout();
		PerformLayout();
	}

	private void InitializeResource()
	{
	}

	private void InitializeBinding()
	{
		// The type source gives the binding source the view model's properties before
		// BindViewModel binds an instance.
		m_bdsViewModel.DataSource = typeof(CtrlSMSToFromBulkSMSViewModel);
	}

	private void InitializeEvent()
	{
		LanguageService.LanguageChanged += LanguageChanged;
	}

	public void Bind(CtrlSMSToFromBulkSMSViewModel viewModel)
	{
		BindViewModel(viewModel);
	}

	public void Parse()
	{
	}

	private void BindViewModel(CtrlSMSToFromBulkSMSViewModel e)
	{
		m_bdsViewModel.DataSource = e;
		// The value label shows the recipients, e.g. "Anna (555-0100); Ben (555-0101)".
		lblMobileNo.Text = e.ToInfo;
	}

	private void LanguageChanged(object? sender, string lang)
	{
		// Language events may come from another thread, so the caption update is queued onto the
		// UI thread with BeginInvoke.
		if (InvokeRequired)
		{
			BeginInvoke(new System.Action(ChangeUILanguage));
		}
		else
		{
			ChangeUILanguage();
		}
	}

	protected override void OnLanguageChanged()
	{
		lblMobileNoTitle.Text = LanguageService.GetString("ID_MOBILE_NO");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			// Removing the handler stops the static LanguageService from calling into this control
			// after it is disposed.
			LanguageService.LanguageChanged -= LanguageChanged;
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.lblMobileNoTitle = new System.Windows.Forms.Label();
			this.lblMobileNo = new System.Windows.Forms.Label();
			this.m_bdsViewModel = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMobileNoTitle
			// 
			this.lblMobileNoTitle.AutoSize = true;
			this.lblMobileNoTitle.Location = new System.Drawing.Point(3, 6);
			this.lblMobileNoTitle.Name = "lblMobileNoTitle";
			this.lblMobileNoTitle.Size = new System.Drawing.Size(23, 13);
			this.lblMobileNoTitle.TabIndex = 1;
			this.lblMobileNoTitle.Text = "label1";
			// 
			// lblMobileNo
			// 
			this.lblMobileNo.AutoSize = true;
			this.lblMobileNo.Location = new System.Drawing.Point(143, 6);
			this.lblMobileNo.Name = "lblMobileNo";
			this.lblMobileNo.Size = new System.Drawing.Size(27, 13);
			this.lblMobileNo.TabIndex = 2;
			this.lblMobileNo.Text = "0000";
			// 
			// CtrlSMSToFromBulkSMS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblMobileNo);
			this.Controls.Add(this.lblMobileNoTitle);
			this.Name = "CtrlSMSToFromBulkSMS";
			this.Size = new System.Drawing.Size(592, 28);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}

	#endregion
}
