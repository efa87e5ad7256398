using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.FormLibrary
{
	/// <summary>
	/// A version of MessageBox that launches a help file when the user so requests.
	/// </summary>
	public class FrmHelpDialog : XtraMessageBoxForm
	{
		//The user can choose the help links at the bottom of the message dialog itself.
		private readonly bool show_help;			
		/// <summary>
		/// Used only to build the help key for the link; stays at its default in the constructor
		/// without a usage.
		/// </summary>
		private readonly HelpUsage usage;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel lnk_help;
		
		public FrmHelpDialog(bool showHelpLink)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitEvents();

			//local fields.
			show_help = showHelpLink;
			// Replaces the process-wide DevExpress editor localizer each time a dialog is built,
			// not only for this form.
			DevExpress.XtraEditors.Controls.Localizer.Active = new PELDEBEX.Library.ResourceHelper.XtraLocalizerControls();
			init_Lang();
		}

		public FrmHelpDialog(bool showHelpLink, HelpUsage usage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitEvents();

			//local fields.
			show_help = showHelpLink;
			this.usage    = usage;
            DevExpress.XtraEditors.Controls.Localizer.Active = new PELDEBEX.Library.ResourceHelper.XtraLocalizerControls();
            init_Lang();
		}

		private void InitEvents()
		{
			this.Load += new System.EventHandler(this.FrmHelpDialog_Load);
			PELDEBEX.Client.Language.LanguageService.LanguageChanged += new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
		}

		/// <summary>
		/// Shows a custom MessageBox with help links embedded.
		/// </summary>
		/// <param name="owner">Parent. The dialog centers itself about this parent.</param>
		/// <param name="text">Dialog text - i.e. the text that's presented to the user directly.</param>
		/// <param name="caption">The dialog caption - i.e. the dialog titlebar text.</param>
		/// <param name="buttons">The buttons that the dialog should display.</param>
		/// <param name="icon">The icon the dialog should display.</param>
		/// <param name="showHelpLink">Whether the dialog should provide a help link at the bottom of it.</param>
		/// <param name="usage">The help article that the dialog should launch, if the user selects the help link.</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string text, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon, bool showHelpLink, HelpUsage usage)
		{
			//使用配合的舊MessageBox.Show()
			using (FrmHelpDialog dlg     = new FrmHelpDialog(showHelpLink, usage))
			{
			// Translates the WinForms button set and icon into the forms the DevExpress message
			// box arguments take.
			DialogResult[] btns   = FormUtils.SwitchButtons(buttons);
			System.Drawing.Icon ic = FormUtils.SwitchIcons(icon);

			// Zero selects the first button as the default.
			return dlg.ShowMessageBoxDialog(new XtraMessageBoxArgs(owner, text, caption, btns, ic, 0/*defaultButton*/));
			}
		}

		/// <summary>
		/// Shows a custom MessageBox with no help link.
		/// </summary>
		/// <param name="text">Dialog text - i.e. the text that's presented to the user directly.</param>
		/// <param name="caption">The dialog caption - i.e. the dialog titlebar text.</param>
		/// <param name="buttons">The buttons that the dialog should display.</param>
		/// <param name="icon">The icon the dialog should display.</param>
		/// <returns></returns>
		/// <param name="owner">Parent. The dialog centers itself about this parent.</param>
		public static DialogResult Show(IWin32Window owner, string text, string caption,
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			//使用配合的舊MessageBox.Show()
			using (FrmHelpDialog dlg     = new FrmHelpDialog(false))
			{
			DialogResult[] btns   = FormUtils.SwitchButtons(buttons);
			System.Drawing.Icon ic = FormUtils.SwitchIcons(icon);

			return dlg.ShowMessageBoxDialog(new XtraMessageBoxArgs(owner, text, caption, btns, ic, 0/*defaultButton*/));
			}
		}

		/// <summary>
		/// When the dialog opens, the help link is shown below the text and the dialog resized, if necessary.
		/// </summary>
		private void FrmHelpDialog_Load(object sender, System.EventArgs e)
		{
			// The Click handler is attached only here, so the link does nothing while hidden.
			if(show_help)
			{
				lnk_help.Visible = true;
			
				//size adjustments.
				if(this.ClientSize.Width < lnk_help.Width + 20)
					this.ClientSize = new Size(lnk_help.Width + 20, this.ClientSize.Height + 10 + lnk_help.Height);

				// Puts the link just below the current client area, then grows the window so it
				// shows.
				lnk_help.Location = new Point(lnk_help.Location.X, this.ClientSize.Height);
				// Adds 20 px plus the link height, on top of any height already added above.
				this.Height += 20 + lnk_help.Height;

				lnk_help.Click += new System.EventHandler(this.lnk_help_Click);
			}
        }

		/// <summary>
		/// When the help link is chosen, open the appropriate help file section.
		/// </summary>
		private void lnk_help_Click(object sender, System.EventArgs e)
		{
            // The message box stays open behind the help window, so its answer is kept.
            // The help key is "標籤" followed by the usage value's name, translated through the
            // language service.
            using (FrmHelpDoc frmHelpDoc = new FrmHelpDoc(LanguageService.GetString(string.Format("標籤{0}", usage))))
            {
                // Owned by this dialog, which stays open while help is shown.
                frmHelpDoc.ShowDialog(this);
            }
        }
		
		
#region ILocalize 成員

		//set the localize language description in this form.
		private void LanguageService_LanguageChanged(object sender, string Lang)
		{
			// The language event may be raised on another thread, so the caption is updated on the
			// UI thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.Action(init_Lang));
				return;
			}
			init_Lang();	//觀察者讀取語系檔
		}

		private void init_Lang()
		{
			this.Text = PELDEBEX.Client.Language.LanguageService.GetString("ErrorDialog");
		}
		#endregion ILocalize 成員

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				
				PELDEBEX.Client.Language.LanguageService.LanguageChanged -= new PELDEBEX.Client.Language.LanguageChangedDlg(LanguageService_LanguageChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHelpDialog));
			this.lnk_help = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lnk_help
			// 
			this.lnk_help.AutoSize = true;
			this.lnk_help.Location = new System.Drawing.Point(24, 92);
			this.lnk_help.Name = "lnk_help";
			this.lnk_help.Size = new System.Drawing.Size(0, 13);
			this.lnk_help.TabIndex = 0;
			this.lnk_help.Visible = false;
			// 
			// FrmHelpDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(454, 135);
			this.Controls.Add(this.lnk_help);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmHelpDialog";
			this.Text = "系統訊息";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
