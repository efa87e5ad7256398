/*
 * Collects timestamped log lines in a read-only multi-line text box and keeps the newest line in
 * view. The log method and the context-menu Clear handler share one lock, so an append and a clear
 * never run at the same time. The title and menu caption follow the current language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LanguageService = PELDEBEX.Client.Language.LanguageService;

namespace PELDEBEX.Library.FormLibrary
{
	/// <summary>
	/// Window to display log messages in real time.
	/// </summary>
	public class FrmDebugLog : XtraForm
	{
		// --------------------------------------------------
		// UI Controls
		// --------------------------------------------------
		private System.Windows.Forms.TextBox m_mem;
		private System.Windows.Forms.ContextMenu m_contextMenu;
		private System.Windows.Forms.MenuItem m_clear;
		private System.ComponentModel.Container components;
		
		// --------------------------------------------------
		// Member Variables
		// --------------------------------------------------
		private Object m_lock;        //lock for writing to the log window
		
		public FrmDebugLog()
		{
			InitializeComponent();
			ApplyLanguageChange();
			// Created before the Clear handler is attached, so the lock exists before any click
			// can use it.
			m_lock=new Object();
			m_clear.Click+=new System.EventHandler(this.clear_Click);
			LanguageService.LanguageChanged += OnLanguageChanged;
		}
		
		// --------------------------------------------------
		// UI
		// --------------------------------------------------
		private void InitializeComponent()
		{
			m_mem = new System.Windows.Forms.TextBox();
			m_contextMenu = new System.Windows.Forms.ContextMenu();
			m_clear = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// m_mem
			// 
			this.m_mem.BackColor = System.Drawing.SystemColors.Window;
			this.m_mem.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_mem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_mem.Location = new System.Drawing.Point(0, 0);
			this.m_mem.Multiline = true;
			this.m_mem.Name = "m_mem";
			this.m_mem.ReadOnly = true;
			this.m_mem.Size = new System.Drawing.Size(292, 358);
			this.m_mem.TabIndex = 0;
			this.m_mem.Text = "";
			this.m_mem.WordWrap = false;
			this.m_mem.ContextMenu = this.m_contextMenu;
			// 
			// m_contextMenu
			// 
			this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.m_clear});
			// 
			// m_clear
			// 
			this.m_clear.Index = 0;
			this.m_clear.Text = "Clear";
			// 
			// Log_Form
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 358);
			this.Controls.Add(this.m_mem);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.Name = "Log_Form";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log";
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				LanguageService.LanguageChanged -= OnLanguageChanged;
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void clear_Click(object sender, System.EventArgs e) {
			lock (m_lock) {
				m_mem.ResetText();
				// After ResetText the text is empty, so caret position 0 returns the view to the
				// top.
				m_mem.SelectionStart=0;                                
				m_mem.ScrollToCaret();
			}
		}
		
		// --------------------------------------------------
		// Extern Methods
		// --------------------------------------------------
		/// <summary>
		/// Append log messages to the output window.
		/// </summary>
		/// <param name="name">Name of source that message come from.</param>
		/// <param name="msg">Message to log.</param>
		public void log(string name, string msg)
		{
			lock(m_lock) 
			{
				// Timestamps are UTC time of day with no date; e.g. 09:05:03.007 UTC with name
				// "Net" and message "up" gives "09:05:03.007 Net: up" followed by CRLF.
				DateTime now=DateTime.UtcNow;
				string m=String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3} {4}: {5}\r\n",
					now.Hour,
					now.Minute,
					now.Second,
					now.Millisecond,
					name, 
					msg);

				m_mem.AppendText(m);
				// Each appended line ends in CRLF, so Length - 1 is never negative and places the
				// caret just before the final newline, which ScrollToCaret brings into view.
				m_mem.SelectionStart=m_mem.Text.Length-1;
				m_mem.ScrollToCaret();
			}
		}

		void OnLanguageChanged(object sender, string newLanguage)
		{			
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ApplyLanguageChange));
			}
			else
			{
				ApplyLanguageChange();
			}
		}
		
		private void ApplyLanguageChange()
		{			
			Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.FormDebugLog);
			m_clear.Text = LanguageService.GetString(PELDEBEX.Client.Language.Keys.OtherClear);			
		}
	}
}
