/*
 * Runs a progress dialog on its own background UI thread, so the dialog keeps painting while the
 * creating thread is busy. The constructor starts that thread, which builds the dialog, stores it
 * in m_frm and runs a message loop for it. The constructor blocks until the dialog's Load handler
 * sets the event, for at most 10 seconds. It then marshals onto the dialog's thread to bring the
 * dialog to the front. Callers reach the dialog through Frm.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using PELDEBEX.Library.WindowsAPI;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public class AsyncProgress
    {
        private readonly ManualResetEvent m_mreShow; //同步提示信息

        private IProgressDialog m_frm;

        public IProgressDialog Frm
        {
            get { return m_frm; }
            private set { m_frm = value; }
        }

        private readonly bool m_ifShowCancel;

        private readonly bool m_ifShowProgress;

        public AsyncProgress(bool ifShowCancel = false, bool ifShowProgress = false)
        {
            m_ifShowCancel = ifShowCancel;

            m_ifShowProgress = ifShowProgress;

            m_mreShow = new ManualResetEvent(false);

            Thread _showThread = new Thread(StartShowProgressDialog) { Name = "ShowProgressDialog", IsBackground = true };

            _showThread.Start();

            m_mreShow.WaitOne(10000, true);

            ((XtraForm)m_frm).Invoke(new Action(OnActiveForm));
        }

        private void StartShowProgressDialog()
        {
            var _progress = new FrmProgressDialog();
            _progress.SetGui(m_ifShowCancel, m_ifShowProgress);
            _progress.StartPosition = FormStartPosition.CenterScreen;
            _progress.Load += new EventHandler(OnFrmLoad);
            // Stored before Application.Run, which blocks this thread until the dialog closes; the
            // constructor's Invoke reads this field.
            m_frm = _progress;
            Application.Run(_progress);
        }

        private void OnFrmLoad(object ignored_param, EventArgs e)
        {
            m_mreShow.Set();
        }

        /// <summary>
        /// 激活form
        /// </summary>
        private void OnActiveForm()
        {
            // Runs on the dialog's own thread through the constructor's Invoke, because Handle is
            // read here.
            WindowsAPI.WindowsAPI.moveToFront(((XtraForm)m_frm).Handle);
        }
    }
}
