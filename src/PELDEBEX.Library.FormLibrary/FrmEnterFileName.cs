/*
 * A modal dialog that asks for a file name and closes with OK only when the trimmed entry passes
 * Format.IsValidFileName. The constructor builds the controls, then sets the default Cancel
 * result, updates the OK button and loads localized captions, and only then wires the event
 * handlers. The OK button stays disabled while the text is blank, and the caller reads InputName
 * after an OK result. The form subscribes to the static LanguageService.LanguageChanged event and
 * removes that handler in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PELDEBEX.Utils.Common; 
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
	/// <summary>
	/// Summary description for FrmEnterFileName.
	/// </summary>
	public class FrmEnterFilename : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.TextEdit txt_name;
		private DevExpress.XtraEditors.SimpleButton btn_ok;
		private DevExpress.XtraEditors.SimpleButton btn_cancel;
		private System.Windows.Forms.Label lbl_caption;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components;
		
        public FrmEnterFilename()
		{
			InitializeComponent();
			// Init runs before InitEvents, so the OK button is disabled for the empty initial text
			// before TextChanged is hooked up.
			Init();
			InitEvents();
		}

		private void Init()
		{
			this.SuspendLayout();
			// Cancel is the default, so closing the dialog any way other than a valid OK reports
			// Cancel.
			this.DialogResult = DialogResult.Cancel;
			update_btn_ok();
			init_Lang();
			this.ResumeLayout(false);
		}

		private void InitEvents()
		{
			btn_ok.Click     += new System.EventHandler(btn_ok_Click);
			btn_cancel.Click += new System.EventHandler(btn_cancel_Click);
			
			txt_name.TextChanged += new System.EventHandler(txt_name_TextChanged);
			// The static event keeps a reference to this form until Dispose removes the handler.
			PELDEBEX.Client.Language.LanguageService.LanguageChanged += new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
		}
		
		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			// On an invalid name a warning is shown and the dialog stays open with its result left
			// at Cancel.
			if (!Format.IsValidFileName(InputName))
            {
                PELDEBEXMessageBox.Show(this, LanguageService.GetString("您輸入的檔名不符合規定，檔名不可有\\/:*?\"<>|等符號"), LanguageService.GetString("錯誤"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
			this.DialogResult  = DialogResult.OK;
			this.Close();
		}
		
		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		
		public string InputName
		{
			// Surrounding spaces are dropped, so "  a.txt " is returned and validated as "a.txt";
			// a null Text gives null.
			get { return txt_name.Text?.Trim(); }
			set
			{
				txt_name.Text = value;
				
				// Re-evaluates the OK button so that a preset name enables it.
				update_btn_ok();
			}
		}
		
		private void update_btn_ok()
		{
			// Whitespace-only text counts as empty, which matches the trim done in InputName.
			btn_ok.Enabled = (txt_name.Text != null) && (txt_name.Text.Trim().Length != 0);
		}
		
		private void txt_name_TextChanged(object sender, System.EventArgs e)
		{
			update_btn_ok();
		}
		
		//---------------
#region ILocalize 成員
		
		private void LanguageService_LanguageChanged(object sender, string Lang)
		{
			// LanguageChanged may be raised off the UI thread, so the caption update is posted to
			// this form's thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.Action(init_Lang));
				return;
			}
			init_Lang();	//觀察者讀取語系檔
		}
		
		private void init_Lang()
		{
			this.Text = PELDEBEX.Client.Language.LanguageService.GetString("輸入檔名");
			lbl_caption.Text = PELDEBEX.Client.Language.LanguageService.GetString("檔名(&N):");			
			btn_cancel.Text = PELDEBEX.Client.Language.LanguageService.GetString("取消");
			btn_ok.Text = PELDEBEX.Client.Language.LanguageService.GetString("確定");
		}
		
#endregion ILocalize 成員		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate instance still removes the handler, because delegates compare
				// equal by target and method.
				PELDEBEX.Client.Language.LanguageService.LanguageChanged -= new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txt_name = new DevExpress.XtraEditors.TextEdit();
			this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
			this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
			this.lbl_caption = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.txt_name.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// txt_name
			// 
			this.txt_name.EditValue = "";
			this.txt_name.Location = new System.Drawing.Point(16, 56);
			this.txt_name.Name = "txt_name";
			this.txt_name.Size = new System.Drawing.Size(200, 20);
			this.txt_name.TabIndex = 1;
			// 
			// btn_ok
			// 
			this.btn_ok.Location = new System.Drawing.Point(38, 96);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(75, 24);
			this.btn_ok.TabIndex = 2;
			this.btn_ok.Text = "確定";
			// 
			// btn_cancel
			// 
			this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_cancel.Location = new System.Drawing.Point(116, 96);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(75, 24);
			this.btn_cancel.TabIndex = 3;
			this.btn_cancel.Text = "取消";
			// 
			// lbl_caption
			// 
			this.lbl_caption.Location = new System.Drawing.Point(16, 16);
			this.lbl_caption.Name = "lbl_caption";
			this.lbl_caption.Size = new System.Drawing.Size(208, 24);
			this.lbl_caption.TabIndex = 0;
			this.lbl_caption.Text = "檔名(&N):";
			// 
			// FrmEnterFilename
			// 
			this.AcceptButton = this.btn_ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btn_cancel;
			this.ClientSize = new System.Drawing.Size(232, 134);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_caption);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.txt_name);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "FrmEnterFilename";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter File Name";
			((System.ComponentModel.ISupportInitialize)(this.txt_name.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
