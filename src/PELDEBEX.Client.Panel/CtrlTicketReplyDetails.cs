/*
 * Edits one ticket reply. The message text is bound to the entity source, and the chosen
 * attachment path is written straight to the entity. The close flag is copied from the view model
 * in Bind and back in Parse. Validation is manual, so callers must call ValidateMessage before
 * saving.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

public partial class CtrlTicketReplyDetails : CtrlTicketReplyDetailsBase
{
	public CtrlTicketReplyDetails()
	{
		InitializeComponent();
		SuspendLayout();
		m_validator.ValidationMode = ValidationMode.Manual;
		edtMessageDetail.ErrorIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleRight;
		// A blank message fails this rule, and because the mode is manual it only runs when
		// ValidateMessage is called.
		m_validator.SetValidationRule(edtMessageDetail, new ConditionValidationRule { ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = "Please enter a message" });
		ChangeUILanguage();
		ResumeLayout();
		PerformLayout();
		InitBindingSource();
		btnBrowse.Click += BtnBrowse_Click;
	}

	private void BtnBrowse_Click(object sender, EventArgs e)
	{
		if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			// Both the text box and the entity are set here, since the path box has no data
			// binding of its own.
			edtAttachPath.Text = openFileDialog1.FileName;
			ViewModel.Entity.AttachPath = openFileDialog1.FileName;
		}
	}

	private void InitBindingSource()
	{
		edtMessageDetail.DataBindings.Add("EditValue", m_bdsEntity, "MessageDetail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
	}

	public bool ValidateMessage()
	{
		return m_validator.Validate(edtMessageDetail);
	}

	public void SetDefaultFocus()
	{
		edtMessageDetail.Focus();
	}

	public override void Bind(TicketReplyViewModel viewModel)
	{
		base.Bind(viewModel);
		edtClose.Checked = viewModel.IsClosed;
	}

	public override void Parse()
	{
		base.Parse();
		ViewModel.IsClosed = edtClose.Checked;
	}

	protected override void OnLanguageChanged()
	{
		base.OnLanguageChanged();
		lbTransmissionMode.Text = TicketFieldsConfig.InstanceOf().MessageField.ToString();
		lbAttachment.Text = LanguageService.GetString("Attachment");
		edtClose.Text = LanguageService.GetString("Close");
	}
}
