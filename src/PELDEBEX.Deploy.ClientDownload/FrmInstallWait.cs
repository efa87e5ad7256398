/*
 * Shows a window that stays open until the process in WaitProcess exits. On Load, a background
 * thread blocks on WaitForExit, then uses Invoke to close the form on the UI thread. Closing
 * cancels every close attempt until _shouldClose is set, so the user cannot dismiss the window.
 * WaitProcess should be set before the form loads; if it is null or waiting fails, the error is
 * ignored and the form closes at once.
 */
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Deploy.ClientDownload
{
    public partial class FrmInstallWait : Form
    {
        private bool _shouldClose;

        private Process _waitProcess;
        private Thread _waitThread;

        public FrmInstallWait()
        {
            InitializeComponent();

            InitFormText();

            Closing += FrmInstallWait_Closing;
            Load += FrmInstallWait_Load;
        }

        private void InitFormText()
        {
            var config = ClientDownloadUtils.GetClientDownloadConfiguration();

            // With the default configuration ProductBaseName is null, and string.Format writes it
            // as empty text, so the label begins with a space.
            lblInstallWait.Text = string.Format("{0} 正在安装中，请稍候……", config.ProductBaseName);
        }

        /// <summary>
        /// 限制客户关闭等待窗口
        /// </summary>
        private void FrmInstallWait_Closing(object sender, CancelEventArgs e)
        {
            if (!_shouldClose)
                e.Cancel = true;
        }

        private void FrmInstallWait_Load(object sender, EventArgs e)
        {
            // A background thread does not keep the application alive if the form is abandoned.
            _waitThread = new Thread(Wait)
            {
                Name = "Wait()",
                IsBackground = true
            };
            _waitThread.Start();
        }

        public Process WaitProcess
        {
            get { return _waitProcess; }
            set { _waitProcess = value; }
        }

        //等待安装主进程退出，并在 UI 线程关闭等待窗口
        private void Wait()
        {
            try
            {
                WaitProcess.WaitForExit();
            }
            catch (Exception)
            {

            }

            var function = new WaitCompletedHandler(CloseWaitForm);
            // Close must run on the UI thread, so the call is marshalled from this worker thread.
            Invoke(function);
        }

        private void CloseWaitForm()
        {
            // The flag is set before Close so the Closing handler lets this close go through.
            _shouldClose = true;
            Close();
        }

        private delegate void WaitCompletedHandler();
    }
}
