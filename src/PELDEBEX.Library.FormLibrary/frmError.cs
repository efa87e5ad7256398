/*
 * Shows an error title and read-only, scrollable details in a resizable tool window with a single
 * close button. One ShowError overload shows the form modally over an owner, returns its
 * DialogResult and disposes it. The other shows it modeless and returns immediately. Localized
 * captions are loaded in the constructor and reloaded when LanguageService raises LanguageChanged.
 * The handler for that static event is removed in Dispose.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Library.FormLibrary
{
    public class frmError : XtraForm
    {
        private DevExpress.XtraEditors.MemoEdit txt_mload;
        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbl_title;
        //---------------------------------------------------------------------
        public frmError()
        {
			InitializeComponent();
			// Initlang overwrites lbl_title, so Title has to be set after construction to take
			// effect.
			Initlang();
			this.btn_OK.Click +=new System.EventHandler(this.btn_OK_Click);
			PELDEBEX.Client.Language.LanguageService.LanguageChanged += new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
		}
		//---------------------------------------------------------------------
		// 功能:顯示錯誤內容主標題
		// 參數:標題
		//---------------------------------------------------------------------
		public string Title
		{
			// Write-only; the value replaces the label text.
			set { lbl_title.Text = value; }
		}
		//---------------------------------------------------------------------
		// 功能:顯示錯誤內容
		// 參數:要顯示的錯誤訊息
		//---------------------------------------------------------------------
		public string Details
		{
			set { txt_mload.Text = value; }
		}
		//---------------------------------------------------------------------
		private void btn_OK_Click(object sender, System.EventArgs e)
		{
			// No DialogResult is set here; for a modal ShowDialog, WinForms reports Cancel when
			// the form closes this way.
			this.Close();
		}
		//---------------------------------------------------------------------
		// 功能:顯示錯誤訊息
		// 參數:Title, Details
		//---------------------------------------------------------------------
		public static DialogResult ShowError(System.Windows.Forms.IWin32Window owner, string title, string details)
		{
			DialogResult result;
			using(frmError frm = new frmError())
			{
				frm.Title   = title;
				frm.Details = details;
				
				// Blocks until the form closes; leaving the using block then disposes it, which
				// also unsubscribes it from LanguageChanged.
				result = frm.ShowDialog(owner);
			}
			
			return result;
		}
		//---------------------------------------------------------------------
		public static void ShowError(string title, string details)
		{
			// No using here, because the form stays open after Show returns; WinForms disposes a
			// modeless form when it is closed.
			frmError frm = new frmError();

			frm.Title   = title;
			frm.Details = details;
			
			frm.Show();
		}
		//---------------------------------------------------------------------
		private void LanguageService_LanguageChanged(object sender, string Lang)
		{
			// LanguageChanged may be raised off the UI thread, so Initlang is posted to this
			// form's thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.Action(Initlang));
				return;
			}
			Initlang();	//觀察者讀取語系檔
		}

		private void Initlang()
		{
			this.Text = PELDEBEX.Client.Language.LanguageService.GetString("準備就緒");
			lbl_title.Text = PELDEBEX.Client.Language.LanguageService.GetString("版本 ");
			btn_OK.Text = PELDEBEX.Client.Language.LanguageService.GetString("關閉");
		}
		//---------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Removing the handler stops the static event from keeping a disposed form alive.
				PELDEBEX.Client.Language.LanguageService.LanguageChanged -= new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txt_mload = new DevExpress.XtraEditors.MemoEdit();
			this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
			this.lbl_title = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txt_mload.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// txt_mload
			// 
			this.txt_mload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txt_mload.Location = new System.Drawing.Point(12, 56);
			this.txt_mload.Name = "txt_mload";
			this.txt_mload.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.txt_mload.Properties.Appearance.Options.UseBackColor = true;
			this.txt_mload.Properties.ReadOnly = true;
			this.txt_mload.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txt_mload.Properties.WordWrap = false;
			this.txt_mload.Size = new System.Drawing.Size(388, 96);
			this.txt_mload.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_OK.Location = new System.Drawing.Point(167, 164);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(81, 24);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "關閉";
			// 
			// lbl_title
			// 
			this.lbl_title.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lbl_title.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
			this.lbl_title.Location = new System.Drawing.Point(56, 12);
			this.lbl_title.Name = "lbl_title";
			this.lbl_title.Size = new System.Drawing.Size(344, 32);
			this.lbl_title.TabIndex = 0;
			this.lbl_title.Text = "版本 3.71.42";
			// 
			// pictureBox1
			// 
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = global::PELDEBEX.Library.FormLibrary.Properties.Resources.Error;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// frmError
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 200);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lbl_title);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.txt_mload);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmError";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "錯誤";
			((System.ComponentModel.ISupportInitialize)(this.txt_mload.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
