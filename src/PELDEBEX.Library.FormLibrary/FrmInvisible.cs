using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
	/// <summary>
	/// Summary description for FrmInvisible.
	/// </summary>
	public class FrmInvisible : System.Windows.Forms.Form
	{
		/// <summary>
		/// Helper window that is never seen: minimised, borderless, off screen, and hidden once it
		/// loads.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FrmInvisible()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Init();
			or_InitForm();
		}

		//---------------------------------
		// Init
		//---------------------------------
		private void Init()
		{
			this.ShowInTaskbar = false;
			this.WindowState = FormWindowState.Minimized;
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.None;
			// Uses the current size, so the window sits just beyond the top-left corner of the
			// screen.
			this.Location = new System.Drawing.Point(-this.Width, -this.Height);
			// Set to Manual so the off-screen Location is kept when the form is shown.
			this.StartPosition = FormStartPosition.Manual;
		}

		
		private void or_InitForm()
		{
			this.Load +=new System.EventHandler(this.or_load);
		}

		private void or_load(object sender, EventArgs e)
		{
			// Showing the form makes it visible, so it is hidden again once loading finishes.
			this.Visible = false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// FrmInvisible
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmInvisible";
			this.ShowInTaskbar = false;
			this.Text = "FrmInvisible";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
