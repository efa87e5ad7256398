/*
 * Lets the user pick one SMS template name from a combo box, and opens the Preference module on
 * its SMS page so templates can be edited. The combo box's EditValue is bound once, in the
 * constructor, to SelectedTemplateName through the binding source. Each Bind then only swaps the
 * data source and refills the items. The label caption follows language changes until the control
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Preference.EventArgs;
using PELDEBEX.Client.Framework.Preference.Types;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.SMS.Interface;
using PELDEBEX.ServerCluster.Object;
using Constants = PELDEBEX.Client.Framework.SMS.Constants;

namespace PELDEBEX.Client.Panel;

public class CtrlSMSTemplate : CtrlBase, IBindable<CtrlSMSTemplateViewModel>
{
	private IContainer components;

	protected BindingSource m_bdsViewModel;

	private DevExpress.XtraEditors.ComboBoxEdit cboTemplates;

	private Label label1;

	private DevExpress.XtraEditors.SimpleButton btnEditTemplates;

	public CtrlSMSTemplate()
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
		btnEditTemplates.Image = ControlIconList.ImageList.Images[ControlIconList.Edit];
		ChangeUILanguage();
		ResumeLayout();
		PerformLayout();
	}

	private void InitializeResource()
	{
	}

	private void InitializeBinding()
	{
		// Using the type as the data source gives the binding source the view model's properties,
		// so the combo binding can be added before any view model exists.
		m_bdsViewModel.DataSource = typeof(CtrlSMSTemplateViewModel);
		// OnPropertyChanged writes a new selection to SelectedTemplateName as soon as the edit
		// value changes, rather than when focus leaves.
		cboTemplates.DataBindings.Add("EditValue", m_bdsViewModel, nameof(CtrlSMSTemplateViewModel.SelectedTemplateName), formattingEnabled: true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
	}

	/// <summary>
	/// Khai báo các sự kiện
	/// </summary>
	private void InitializeEvent()
	{
		LanguageService.LanguageChanged += LanguageChanged;
		btnEditTemplates.Click += edit_Click;
	}

	private void edit_Click(object? sender, System.EventArgs e)
	{
		// Uses the existing primary Preference module, or creates one if there is none. The null
		// checks below skip both calls if neither step yields a module.
		IModule pref = ModuleInfoCollection.InstanceOf()["Preference"].PrimaryModule ?? ModuleInfoCollection.InstanceOf()["Preference"].CreateModule(ModuleInfoCollection.DefaultModule, true);
		pref?.PerformAction(Constants.PreferenceSelectPanelType, this, new PreferenceTypeEventArgs(PreferenceType.SMS));
		pref?.ShowUI(false, base.ParentForm, true);
	}

	public void Bind(CtrlSMSTemplateViewModel viewModel)
	{
		BindViewModel(viewModel);
	}

	public void Parse()
	{
	}

	private void BindViewModel(CtrlSMSTemplateViewModel e)
	{
		m_bdsViewModel.DataSource = e;
		cboTemplates.Properties.Items.Clear();
		for (int i = 0; i < e.TemplateNames.Count; i++)
		{
			string text = e.TemplateNames[i];
			// Description and Value are both the name, so the text shown matches the string
			// written to SelectedTemplateName.
			cboTemplates.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem
			{
				Description = text,
				Value = text
			});
		}
	}

	private void LanguageChanged(object? sender, string lang)
	{
		// The event may be raised off the UI thread, so BeginInvoke queues the caption update onto
		// it without waiting.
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
		label1.Text = LanguageService.GetString("ID_TEMPLATE");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			// LanguageService is static, so without this removal it would keep the disposed
			// control referenced and keep calling it.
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
			this.m_bdsViewModel = new System.Windows.Forms.BindingSource(this.components);
			this.cboTemplates = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.btnEditTemplates = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplates.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cboTemplates
			// 
			this.cboTemplates.Location = new System.Drawing.Point(143, 3);
			this.cboTemplates.Name = "cboTemplates";
			this.cboTemplates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cboTemplates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cboTemplates.Size = new System.Drawing.Size(181, 20);
			this.cboTemplates.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "label1";
			// 
			// btnEditTemplates
			// 
			this.btnEditTemplates.Location = new System.Drawing.Point(333, 2);
			this.btnEditTemplates.Name = "btnEditTemplates";
			this.btnEditTemplates.Size = new System.Drawing.Size(23, 23);
			this.btnEditTemplates.TabIndex = 6;
			// 
			// CtrlSMSTemplate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnEditTemplates);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboTemplates);
			this.Name = "CtrlSMSTemplate";
			this.Size = new System.Drawing.Size(477, 28);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplates.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

	}

	#endregion
}
