/*
 * Runs a subclass's _Run on a background thread, optionally behind a FrmProgressDialog, and
 * reports the outcome through events. Run is synchronous. With a form, a modal dialog starts the
 * worker from its Load handler, and the worker closes the dialog when done, which ends ShowDialog.
 * Without a form, the worker body runs on the caller's thread. Run then rethrows any captured
 * exception and applies _RunAfter. BeginRun returns at once; if a run is active with a different
 * parameter, it queues a restart and cancels. Restart state is guarded by m_locker, while the
 * InProgress and IfCancel flags use m_locker_status.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// 异步任务运行器抽象类
    /// </summary>
    public abstract class AsyncWorker<TParam, TReturn>
    {
        /// <summary>
        /// logger
        /// </summary>
        protected readonly ILogger m_logger;

        /// <summary>
        /// 根据输入参数进行处理，返回值通过WorkCompleted事件返回
        /// </summary>
        /// <param name="param">输入参数，由BeginRun函数传入</param>
        /// <returns>返回值</returns>
        protected abstract TReturn _Run(TParam param);


        /// <summary>
        /// True from the start of ExecAsynOpration until the end of its finally block, after
        /// WorkerException or WorkerCompleted has been raised.
        /// </summary>
        public bool InProgress
        {
            get
            {
                using (TimedLock.Lock(m_locker_status))
                {
                    return m_ifProgress;
                }
            }
            private set
            {
                using (TimedLock.Lock(m_locker_status))
                {
                    m_ifProgress = value;
                }
            }
        }

        /// <summary>
        /// 输入参数
        /// </summary>
        public TParam Param { get; private set; }

        /// <summary>
        /// 是否执行了cancel操作
        /// </summary>
        protected bool IfCancel
        {
            // Set by Cancel; cleared again by Run, by BeginRun and when a queued restart begins.
            get { using (TimedLock.Lock(m_locker_status)) { return m_ifCancel; } }
            private set { using (TimedLock.Lock(m_locker_status)) { m_ifCancel = value; } }
        }

        /// <summary>
        /// Guards m_ifWorking, m_ifRestart and m_newParam, which BeginRun and the worker loop read
        /// and change together.
        /// </summary>
        private readonly object m_locker;
        private readonly object m_locker_status;

        /// <summary>
        /// 执行过程中是否出现错误
        /// </summary>
        private Exception m_exception;
        /// <summary>
        /// 任务执行窗口
        /// </summary>
        private FrmProgressDialog m_progressUI;

        /// <summary>
        /// Field behind InProgress; m_ifWorking is the separate flag that BeginRun checks to decide
        /// between starting a thread and queuing a restart.
        /// </summary>
        private bool m_ifProgress = false;
        private bool m_ifWorking = false;
        private bool m_ifCancel = false;
        /// <summary>
        /// Written by the worker and read in its finally block for WorkerCompleted; stays true from
        /// an earlier successful run until the next exception.
        /// </summary>
        private bool m_ifSuccessful = false;

        private bool m_ifRestart = false;
        /// <summary>
        /// Parameter of the queued restart; BeginRun compares incoming parameters against it so a
        /// repeated request does not cancel again.
        /// </summary>
        private TParam m_newParam;
        /// <summary>
        /// Result shared between the worker thread and Run, which reads it after the worker has
        /// finished.
        /// </summary>
        private TReturn m_ret;

        /// <summary>
        /// UI线程
        /// </summary>
        private Thread m_uiThread;

        #region 事件
        public delegate void WorkerExceptionDelegate(object sender, Exception ex);

        public event WorkerExceptionDelegate WorkerException;

        public delegate void WorkerProgressDelegate(object sender, long current, long total, string message);

        public delegate void WorkerCompletedDelegate(object sender, bool ifSuccessful, TReturn ret);

        public event WorkerProgressDelegate WorkerProgress;

        /// <summary>
        /// 报告执行进度
        /// </summary>
        /// <param name="current">进度</param>
        /// <param name="maximum">进度最大值</param>
        /// <param name="message">状态文本</param>
        public void OnWorkerProgress(long current, long maximum, string message)
        {
            // After a cancel, progress reports are dropped so the dialog and listeners stop
            // updating.
            if (IfCancel)
            {
                return;
            }
            if (m_progressUI != null)
            {
                m_progressUI.SetProgressValue(current);
                m_progressUI.SetProgressMaximum(maximum);
                m_progressUI.SetStatusMsg(message);
            }
            if (WorkerProgress != null)
            {
                WorkerProgress(this, current, maximum, message);
            }
        }

        public event WorkerCompletedDelegate WorkerCompleted;

        #endregion

        /// <summary>
        /// 以同步的方式执行一个delegate
        /// </summary>
        /// <param name="method">执行的函数</param>
        /// <param name="args">函数的参数</param>
        /// <returns>method的返回值</returns>
        protected object Invoke(Delegate method, params object[] args)
        {
            // Only works while a progress dialog exists, for example when running with ifShowForm;
            // otherwise it throws ApplicationException. The delegate runs on the dialog's UI
            // thread, and the call waits for its result.
            if (m_progressUI == null)
            {
                throw new ApplicationException("");
            }
            return m_progressUI.Invoke(method, args);
        }

        /// <summary>
        /// 异步方式执行一个delegate
        /// </summary>
        /// <param name="method">执行函数</param>
        /// <param name="args">函数的参数</param>
        protected IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (m_progressUI == null)
            {
                throw new ApplicationException("");
            }
            return m_progressUI.BeginInvoke(method, args);
        }

        /// <summary>
        /// 取消执行
        /// </summary>
        public void Cancel()
        {
            // A second call before IfCancel is reset does nothing, so _Cancel runs once per
            // cancellation.
            if (IfCancel)
            {
                return;
            }
            IfCancel = true;

            _Cancel();
        }

        /// <summary>
        /// 在_Run执行完毕后执行，但执行完毕后，仍然认为运行未完成。
        /// </summary>
        protected virtual TReturn _RunAfter(TReturn param)
        {
            // Only Run calls this, on the caller's thread after the worker has finished; BeginRun
            // never does. Events from the worker therefore see the result before this step.
            return param;
        }

        /// <summary>
        /// 从外部停止这个过程
        /// </summary>
        protected virtual void _Cancel()
        {
        }

        /// <summary>
        /// 同步执行
        /// </summary>
        /// <param name="param">输入参数</param>
        /// <param name="ifShowForm">是否显示显示窗口</param>
        /// <param name="ifShowCancel">显示窗口是否提供cancel按钮</param>
        /// <param name="owner">显示窗口的父窗口，提供此参数可以将窗口显示在父窗口的中央，否则是屏幕中央</param>
        public TReturn Run(TParam param, bool ifShowForm, bool ifShowCancel, Form owner)
        {
            // Same as the full overload with the progress bar shown.
            return this.Run(param, ifShowForm, ifShowCancel, true, owner);
        }

        /// <summary>
        /// 同步执行
        /// </summary>
        /// <param name="param">输入参数</param>
        /// <param name="ifShowForm">是否显示显示窗口</param>
        /// <param name="ifShowCancel">显示窗口是否提供cancel按钮</param>
        /// <param name="ifShowProgress">同时是否显示进度条</param>
        /// <param name="owner">显示窗口的父窗口，提供此参数可以将窗口显示在父窗口的中央，否则是屏幕中央</param>
        public TReturn Run(TParam param, bool ifShowForm, bool ifShowCancel, bool ifShowProgress, Form owner)
        {
            Param = param;
            IfCancel = false;

            // ShowDialog blocks until the worker closes the dialog; the using block then disposes
            // it.
            if (ifShowForm)
            {

                using (m_progressUI = new FrmProgressDialog())
                {
                    // 设置属性
                    m_progressUI.SetGui(ifShowCancel, ifShowProgress);
                    m_progressUI.Load += new EventHandler(OnProgressUI_Load);
                    m_progressUI.CancelButtonClicked += new EventHandler(OnProgressUI_Cancel);

                    // 等待_run完成方法的执行
                    if (owner == null || owner.InvokeRequired)
                    {
                        m_progressUI.ShowDialog();
                    }
                    else
                    {
                        m_progressUI.ShowDialog(owner);
                    }
                }
            }
            else
            {
                ExecAsynOpration();
            }


            // An exception from _Run is captured on the worker thread and raised again here on the
            // caller's thread.
            if (m_exception != null)
            {
                throw m_exception;
            }

            // A cancelled run returns its last result without the _RunAfter step.
            if (!IfCancel)
            {
                m_ret = _RunAfter(m_ret);
            }

            return m_ret;
        }

        private void OnProgressUI_Load(object sender, EventArgs e)
        {
            // The worker starts only once the dialog loads, so the dialog already exists when the
            // worker later closes it.
            this.m_uiThread = new Thread(new ThreadStart(this.ExecAsynOpration)) { IsBackground = true, Name = "ExecAsynOpration" };
            this.m_uiThread.Start();
        }

        private void OnProgressUI_Cancel(object sender, EventArgs e)
        {
            this.Cancel();
        }

        private void ExecAsynOpration()
        {
            InProgress = true;
            try
            {
                // Repeats when BeginRun asked for a restart with a new parameter during _Run. The
                // flag is checked under m_locker, and m_ifWorking is cleared in the same lock, so a
                // request that comes in after the check is not lost: it starts a new run.
                do
                {
                    using (TimedLock.Lock(m_locker))
                    {
                        m_ifWorking = true;
                    }

                    // Cleared for each pass, so a restarted run does not report an exception from
                    // the previous pass.
                    m_exception = null;

                    m_ret = _Run(Param);
                    m_ifSuccessful = true;

                    using (TimedLock.Lock(m_locker))
                    {
                        if (m_ifRestart)
                        {
                            m_ifRestart = false;
                            Param = m_newParam;
                            // Cleared because BeginRun called Cancel to stop the previous pass;
                            // otherwise the new pass would look cancelled.
                            IfCancel = false;
                        }
                        else
                        {
                            m_ifWorking = false;
                            break;
                        }
                    }

                } while (true);
                return;
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "Failed to execute task.");
                m_exception = e;
                // The restart flag is dropped here too, so a queued parameter is discarded when
                // _Run throws.
                m_ifSuccessful = false;
                using (TimedLock.Lock(m_locker))
                {
                    m_ifWorking = false;
                    m_ifRestart = false;
                }
            }
            finally
            {
                try
                {
                    // Closing the dialog ends ShowDialog in Run; a failure here is only logged, so
                    // the events below still fire.
                    if (m_progressUI != null)
                    {
                        // 强制关闭对话框
                        m_progressUI.close();
                    }
                }
                catch (Exception ex)
                {
                    this.m_logger.LogError(ex, "Failed to close ProgressDialog form.");
                }
                // 如果出现错误，并且WorkerException不为空则执行，
                // 否则运行完成后运行WorkCompleted
                if (m_exception != null && WorkerException != null)
                {
                    WorkerException(this, m_exception);
                }
                else if (!IfCancel && WorkerCompleted != null)
                {
                    WorkerCompleted(this, m_ifSuccessful, m_ret);
                }

                InProgress = false;
            }
        }

        /// <summary>
        /// 异步运行一个过程
        /// </summary>
        /// <param name="param">输入参数</param>
        /// <param name="ifShowForm">是否显示进度窗口</param>
        /// <param name="ifShowCancel">显示窗口是否提供cancel按钮</param>
        /// <param name="owner">进度窗口所属父窗口，如果不=null进度窗口将显示于父窗口中央</param>
        public void BeginRun(TParam param, bool ifShowForm, bool ifShowCancel, Form owner)
        {
            // Same as the full overload with the progress bar shown.
            this.BeginRun(param, ifShowForm, ifShowCancel, true, owner);
        }

        /// <summary>
        /// 异步运行一个过程
        /// </summary>
        /// <param name="param">输入参数</param>
        /// <param name="ifShowForm">是否显示进度窗口</param>
        /// <param name="ifShowCancel">显示窗口是否提供cancel按钮</param>
        /// <param name="ifShowProgress">是否显示进度条</param>
        /// <param name="owner">进度窗口所属父窗口，如果不=null进度窗口将显示于父窗口中央</param>
        public void BeginRun(TParam param, bool ifShowForm, bool ifShowCancel, bool ifShowProgress, Form owner)
        {
            // 取消原先的操作
            this.IfCancel = false;

            bool _ifCancel = false;
            using (TimedLock.Lock(m_locker))
            {
                // Example: while a run with A is in progress, BeginRun(B) stores B, sets the
                // restart flag and cancels. A second BeginRun(B) finds B already pending and
                // changes nothing.
                if (m_ifWorking && (m_newParam == null || !m_newParam.Equals(param)))
                {
                    m_newParam = param;
                    m_ifRestart = true;
                    _ifCancel = true;
                }
            }
            if (_ifCancel)
            {
                // Called after the lock is released, so the subclass's _Cancel runs without
                // m_locker held.
                this.Cancel();
            }

            using (TimedLock.Lock(m_locker))
            {
                // A run is already active, possibly with a restart just queued above, so no new
                // thread is started.
                if (m_ifWorking)
                {
                    return;
                }
                m_ifWorking = true;
                m_newParam = default(TParam);
            }
            if (ifShowForm)
            {
                m_progressUI = new FrmProgressDialog();
                m_progressUI.SetGui(ifShowCancel, ifShowProgress);

                m_progressUI.CancelButtonClicked += new EventHandler(OnProgressUI_Cancel);

                if (owner == null)
                {
                    m_progressUI.StartPosition = FormStartPosition.CenterScreen;
                    m_progressUI.Show();
                }
                else
                {
                    m_progressUI.StartPosition = FormStartPosition.Manual;
                    // Centres the dialog on the owner; for example, an owner at (100, 50) sized
                    // 800×600 and a dialog sized 400×200 give (100 + 400/2, 50 + 400/2) = (300,
                    // 250).
                    m_progressUI.Location =
                        new System.Drawing.Point(owner.Location.X + (owner.Width - m_progressUI.Width) / 2,
                            owner.Location.Y + (owner.Height - m_progressUI.Height) / 2);
                    if (owner.InvokeRequired)
                    {
                        m_progressUI.Show();
                    }
                    else
                    {
                        m_progressUI.Show(owner);
                    }
                }
            }
            Param = param;
            // Unlike Run, this starts the worker directly, without waiting for the dialog's Load
            // event, and returns at once.
            m_uiThread = new Thread(new ThreadStart(this.ExecAsynOpration)) { IsBackground = true, Name = "ExecAsynOpration" };
            m_uiThread.Start();
        }

        protected AsyncWorker()
        {
            // GetCurrentMethod here is this constructor, so the logger is named after AsyncWorker
            // itself, not after the subclass.
            m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            m_locker = new object();
            m_locker_status = new object();
        }
    }
}
