/*
 * Tray-resident settings window for the sync server's access key. The constructor resolves the
 * config and check services from the Spring context, then the designer builds the controls with
 * the form set to start minimized. OnLoad hides the form to the tray and shows the stored
 * AccessId. It then repeats CheckAccess until it passes or the user cancels. The Ok button
 * validates the typed key and writes it back as AccessId through the same config service that
 * LoginRepository reads. The tray menu and a double-click on the icon restore or close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Spring.Context;
using Spring.Objects.Factory;
using PELDEBEX.ServerCluster.Sync.QuickBooks.Properties;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
	// This is the main window for this solution

	public class QuickBooksDesktopSyncServer : Form
	{
        private readonly IQuickBooksDesktopWebConfigService _quickBooksWebConfigService;

        private readonly ICheckService _checkService;
        #region Designer variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public QuickBooksDesktopSyncServer(IApplicationContext ctx)
		{
			// Cleared here and then replaced by the container that InitializeComponent creates,
			// which owns the tray icon and its menu.
			components = null;

		    _quickBooksWebConfigService = ctx.GetObject<IQuickBooksDesktopWebConfigService>();
		    _checkService = ctx.GetObject<ICheckService>();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// Hide the form to the system tray when it starts minimized

		private void OnLoad(object sender, EventArgs e)
		{
			myNotifyIcon.Icon = Resources.JalneLixQuickBooks;
			myNotifyIcon.Text = Resources.MyNotifyIconText;

			// True at startup because the designer sets WindowState to Minimized, so the window
			// goes straight to the tray.
			if (WindowState == FormWindowState.Minimized)
			{
				this.Hide();
				myNotifyIcon.Visible = true;
			}

		    textBoxKeyForSync.Text = _quickBooksWebConfigService.Get().AccessId;

		    // OK runs CheckAccess again, while Cancel closes the form and leaves the loop.
		    while (!_checkService.CheckAccess())
		    {
		        const string message = @"Do not canceled this message. Dot not work with QWC on moment.";
		        const string caption = "Check";
		        var dialResult = MessageBox.Show(message, caption, MessageBoxButtons.OKCancel);
		        if (dialResult == DialogResult.OK)
		        {
		            continue;
		        }
		        Close();
                break;
            }
		}

		// Detect when the form is minimized

		private void StateChanged(object sender, EventArgs e)
		{
			// Wired to SizeChanged, which fires when the window is minimized, so minimizing always
			// hides the window to the tray.
			if (WindowState == FormWindowState.Minimized)
			{
				this.Hide();
				myNotifyIcon.Visible = true;
			}
		}

		// Clean up the icon in the system tray
		// when the app exits

		private void OnFormClosed(object sender, EventArgs e)
		{
			// Also handles the tray menu's Close item; the icon is hidden before Close and Dispose
			// so it is taken out of the tray.
			myNotifyIcon.Visible = false;
			this.Close();
			this.Dispose();
		}

		// This shows the form from the system tray

		private void ShowForm(object sender, EventArgs e)
		{
			this.Show();
			WindowState = FormWindowState.Normal;
		}

	    private void Validate(string key)
	    {
	        // The checks run in order. Null gives ArgumentNullException, a blank or whitespace key
	        // gives an empty-key error, and any key under 6 characters gives a length error, so
	        // "abc12" fails and "abc123" passes.
	        if (key == null)
	        {
                throw new ArgumentNullException(@"Key");
	        }
	        if (String.IsNullOrWhiteSpace(key))
	        {
	            throw new Exception(@"Key is empety or whitespace");
	        }
	        if (key.Length<6)
	        {
                throw new Exception(@"Key lenght must be more 6 simbols");
	        }

	    }

	    private void textBoxAsyncKey_TextChanged(object sender, EventArgs e)
	    {

	    }

	    private void buttonOK_Click(object sender, EventArgs e)
	    {
	       
	        var aceassId = textBoxKeyForSync.Text;
	        var isThereError = false;
	        string exceptionMessage = null;
            try
	        {
	            // Any exception from Validate is turned into a message box, and the stored config
	            // is left unchanged.
	            Validate(aceassId);
	        }
	        catch (Exception exception)
	        {
	            isThereError = true;
	            exceptionMessage = exception.Message;
	        }

	        if (isThereError)
	        {
	            MessageBox.Show(exceptionMessage);
                return;
	        }

	        // The editable config is fetched, only AccessId is changed, and the whole object is
	        // written back with Set.
	        var config = _quickBooksWebConfigService.GetConfigableConfig();
	        config.AccessId = aceassId;
            _quickBooksWebConfigService.Set(config);

            MessageBox.Show(Resources.SaveSuccessText);
        }

        // This shows the form from the system tray via a double click

        private void DoubleClickForm(object sender, MouseEventArgs e)
		{
			this.Show();
			WindowState = FormWindowState.Normal;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components owns the tray icon and context menu, so disposing it removes them as
            // well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		#region Windows Form Designer generated code

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.myNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelConnectionToDynamic = new System.Windows.Forms.Label();
            this.textBoxKeyForSync = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myNotifyIcon
            // 
            this.myNotifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.myNotifyIcon.Visible = true;
            this.myNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DoubleClickForm);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showWindowToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(104, 48);
            // 
            // showWindowToolStripMenuItem
            // 
            this.showWindowToolStripMenuItem.Name = "showWindowToolStripMenuItem";
            this.showWindowToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.showWindowToolStripMenuItem.Text = "Show";
            this.showWindowToolStripMenuItem.Click += new System.EventHandler(this.ShowForm);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.OnFormClosed);
            // 
            // labelConnectionToDynamic
            // 
            this.labelConnectionToDynamic.AutoSize = true;
            this.labelConnectionToDynamic.Location = new System.Drawing.Point(29, 22);
            this.labelConnectionToDynamic.Name = "labelConnectionToDynamic";
            this.labelConnectionToDynamic.Size = new System.Drawing.Size(57, 13);
            this.labelConnectionToDynamic.TabIndex = 1;
            this.labelConnectionToDynamic.Text = "Auth key:";
            // 
            // textBoxKeyForSync
            // 
            this.textBoxKeyForSync.Location = new System.Drawing.Point(102, 19);
            this.textBoxKeyForSync.Name = "textBoxKeyForSync";
            this.textBoxKeyForSync.Size = new System.Drawing.Size(187, 20);
            this.textBoxKeyForSync.TabIndex = 3;
            this.textBoxKeyForSync.TextChanged += new System.EventHandler(this.textBoxAsyncKey_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(130, 57);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // QuickBooksDesktopSyncServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 103);
            this.Controls.Add(this.textBoxKeyForSync);
            this.Controls.Add(this.labelConnectionToDynamic);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::PELDEBEX.ServerCluster.Sync.QuickBooks.Properties.Resources.JalneLixQuickBooks;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.Text = "Settings";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.OnLoad);
            this.SizeChanged += new System.EventHandler(this.StateChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private System.Windows.Forms.NotifyIcon myNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Label labelConnectionToDynamic;
        private System.Windows.Forms.TextBox textBoxKeyForSync;
        private System.Windows.Forms.Button buttonOK;

        #endregion

        #endregion
	}
}
