/*
 * Hidden form that exists only to host a tray icon. It is a borderless 1×1 window placed
 * off-screen at (-100, -100) and kept out of the taskbar. The constructor runs the designer setup
 * first, then gives the tray icon the form's own icon and an Exit menu that closes the form.
 */
using System;
using System.Windows.Forms;

namespace PELDEBEX.Client.Outlook
{
    public class FrmMain : Form
    {
        private System.ComponentModel.IContainer components;
        private NotifyIcon NotifyIconCalender;

        public FrmMain()
        {
            this.InitializeComponent();

            // This must follow InitializeComponent, because that call creates NotifyIconCalender
            // and loads this.Icon from resources.
            this.InitNotifyIcon();

            this.InitTrayMenu();
        }

        private void InitTrayMenu()
        {
            MenuItem exitMenu = new MenuItem { Text = "Exit" };
            exitMenu.Click += this.ExitClick;
            MenuItem[] trayMenu = { exitMenu };
            this.NotifyIconCalender.ContextMenu = new ContextMenu(trayMenu);
        }

        private void InitNotifyIcon()
        {
            this.NotifyIconCalender.Icon = this.Icon;
        }

        private void ExitClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The tray icon was created inside the components container, so disposing components also
        /// disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.NotifyIconCalender = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // NotifyIconCalender
            // 
            this.NotifyIconCalender.Text = "PELDEBEX Client";
            this.NotifyIconCalender.Visible = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1, 1);
            this.MinimumSize = new System.Drawing.Size(1, 1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "PELDEBEX Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Left = -100;
            this.Top = -100;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
