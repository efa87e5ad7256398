namespace PELDEBEX.Client.Panel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Config;

public partial class CtrlTicketReplyDetails
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider m_validator;
	private DevExpress.XtraEditors.LabelControl lbTransmissionMode;
	private DevExpress.XtraEditors.MemoEdit edtMessageDetail;
	private DevExpress.XtraEditors.LabelControl lbAttachment;
	private System.Windows.Forms.OpenFileDialog openFileDialog1;
	private DevExpress.XtraEditors.SimpleButton btnBrowse;
	private DevExpress.XtraEditors.TextEdit edtAttachPath;
	private DevExpress.XtraEditors.CheckEdit edtClose;

	#region Component Designer generated code

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
			this.components = new System.ComponentModel.Container();
			this.m_validator = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			this.lbTransmissionMode = new DevExpress.XtraEditors.LabelControl();
			this.edtMessageDetail = new DevExpress.XtraEditors.MemoEdit();
			this.lbAttachment = new DevExpress.XtraEditors.LabelControl();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.edtAttachPath = new DevExpress.XtraEditors.TextEdit();
			this.edtClose = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_validator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtMessageDetail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAttachPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtClose.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lbTransmissionMode
			// 
			this.lbTransmissionMode.Location = new System.Drawing.Point(15, 23);
			this.lbTransmissionMode.Name = "lbTransmissionMode";
			this.lbTransmissionMode.Size = new System.Drawing.Size(42, 13);
			this.lbTransmissionMode.TabIndex = 0;
			this.lbTransmissionMode.Text = "MessageDetail";
			// 
			// edtMessageDetail
			// 
			this.edtMessageDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.edtMessageDetail.Location = new System.Drawing.Point(100, 23);
			this.edtMessageDetail.Name = "edtMessageDetail";
			this.edtMessageDetail.Size = new System.Drawing.Size(506, 185);
			this.edtMessageDetail.TabIndex = 32;
			// 
			// lbAttachment
			// 
			this.lbAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbAttachment.Location = new System.Drawing.Point(15, 226);
			this.lbAttachment.Name = "lbAttachment";
			this.lbAttachment.Size = new System.Drawing.Size(51, 13);
			this.lbAttachment.TabIndex = 0;
			this.lbAttachment.Text = "Attachment";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(528, 226);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 33;
			this.btnBrowse.Text = "Browse";
			// 
			// edtAttachPath
			// 
			this.edtAttachPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.edtAttachPath.Location = new System.Drawing.Point(100, 226);
			this.edtAttachPath.Name = "edtAttachPath";
			this.edtAttachPath.Size = new System.Drawing.Size(408, 20);
			this.edtAttachPath.TabIndex = 34;
			// 
			// edtClose
			// 
			this.edtClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.edtClose.AutoSizeInLayoutControl = true;
			this.edtClose.Location = new System.Drawing.Point(15, 263);
			this.edtClose.Name = "edtClose";
			this.edtClose.Properties.Caption = "Close";
			this.edtClose.Size = new System.Drawing.Size(88, 19);
			this.edtClose.TabIndex = 36;
			// 
			// CtrlTicketReplyDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.edtClose);
			this.Controls.Add(this.edtAttachPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.edtMessageDetail);
			this.Controls.Add(this.lbAttachment);
			this.Controls.Add(this.lbTransmissionMode);
			this.Name = "CtrlTicketReplyDetails";
			this.Size = new System.Drawing.Size(623, 294);
			((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_validator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtMessageDetail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAttachPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtClose.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
	}
	#endregion
}
