/*
 * Wraps a label and a multi-line memo editor as a string-valued UIElement for entering a comment.
 * The label text comes from LanguageService and is refreshed whenever the language changes. The
 * typed text is read and written through Data, and SetEnabled toggles the editor's read-only
 * state.
 */
using System;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
namespace PELDEBEX.Client.Entity
{
	public class CtrlComment : UIElement<string>
	{
		#region Member Variables

		#endregion

		#region Member Properties

		#endregion

		#region Event Handlers

		#endregion

		#region Constructors

		public CtrlComment()
		{
			#region Auto-Generated Constructor

			InitializeComponent();
			SetLanguageText();
			LanguageService.LanguageChanged += LanguageService_LanguageChanged;

			#endregion
		}

		#endregion

		#region Member Methods

		public void FocusInput()
		{
			ChooseControl.Focus();
			// Clearing the selection length and then moving the start to 0 leaves the caret at the
			// beginning with no text selected.
			ChooseControl.SelectionLength = 0;
			ChooseControl.SelectionStart = 0;
		}

		#endregion

		#region UIElement Implementation

		public override string Data
		{
			get
			{
				// Null or empty text yields an empty string; otherwise surrounding whitespace is
				// trimmed, so "  ok " reads back as "ok". The setter stores the value untrimmed.
				return string.IsNullOrEmpty(ChooseControl.Text)
					? ""
					: ChooseControl.Text.Trim();
			}
			set
			{
				ChooseControl.Text = value;
			}
		}

		public override void SetEnabled(bool isEnabled)
		{
			ChooseControl.Properties.ReadOnly = !isEnabled;
		}

		#endregion

		#region Event Handler

		private void LanguageService_LanguageChanged(object sender, string languageCode)
		{
			if (InvokeRequired)
			{
				this.BeginInvoke(new Action(SetLanguageText));
				return;
			}
			SetLanguageText();
		}

		private void SetLanguageText()
		{
			this.labelControl.Text = LanguageService.GetString(ACL2009.Util.AppConstants.ENTITYDETAIL_DELETE_COMMENT);
		}
		#endregion

		public DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit Properties => ChooseControl.Properties;

		public DevExpress.XtraEditors.MemoEdit CommentControl => ChooseControl;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing here stops language changes from calling into a disposed control.
				LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Component generated code

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl labelControl;
		private DevExpress.XtraEditors.MemoEdit ChooseControl;

		private void InitializeComponent()
		{
			this.labelControl = new DevExpress.XtraEditors.LabelControl();
			this.ChooseControl = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.ChooseControl.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl
			// 
			this.labelControl.Location = new System.Drawing.Point(24, 24);
			this.labelControl.Name = "labelControl";
			this.labelControl.Size = new System.Drawing.Size(110, 13);
			this.labelControl.TabIndex = 0;
			this.labelControl.Text = "labelControl";
			// 
			// ChooseControl
			// 
			this.ChooseControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ChooseControl.Location = new System.Drawing.Point(24, 43);
			this.ChooseControl.Name = "ChooseControl";
			this.ChooseControl.Size = new System.Drawing.Size(710, 366);
			this.ChooseControl.TabIndex = 1;
			// 
			// CtrlComment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ChooseControl);
			this.Controls.Add(this.labelControl);
			this.Name = "CtrlComment";
			this.Size = new System.Drawing.Size(758, 497);
			((System.ComponentModel.ISupportInitialize)(this.ChooseControl.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
