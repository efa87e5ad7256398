/*
 * A DevExpress progress bar that also acts as an IProgress receiver for request progress. It shows
 * each report's current and total values with the report's message as its text. Calls from other
 * threads are marshalled to the UI thread. Reports are dropped once the given token source is
 * cancelled or the status is finished.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.Threading;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class CtrlProgressBar :DevExpress.XtraEditors.ProgressBarControl, IProgress<Utils.Common.AsyncRequestProgress>
    {
        public CtrlProgressBar(CancellationTokenSource tokenSource)
        {
            InitializeComponent();
            // Reads _TokenSource when it runs rather than when it is built, so assigning the field
            // after the lambda is fine. Each run resets the range to 0..Total before setting the
            // value.
            _ReportAction = (e) =>
            {
                if (_TokenSource.IsCancellationRequested)
                {
                    return;
                }
                this.Properties.Minimum = 0;
                this.Properties.Maximum = e.Total;
                this.EditValue = e.Current;
                _Message = e.Message;
                this.Refresh();
            };
            // Cancelling this source makes later reports leave the bar unchanged.
            _TokenSource = tokenSource;
        }
        public void CancellationTokenRegistration()
        {
        }
        
        public void Report(Utils.Common.AsyncRequestProgress progress)
        {
            // Completed, Cancled and Error reports are ignored, so the bar keeps the last values
            // it showed.
            if (progress.Status == Utils.Common.AsyncRequestStatus.Completed
               || progress.Status == Utils.Common.AsyncRequestStatus.Cancled
               || progress.Status == Utils.Common.AsyncRequestStatus.Error
               )
            {
                return;
            }
            // Invoke blocks the reporting thread until the UI thread has applied the update.
            if (this.InvokeRequired)
            {
                this.Invoke(_ReportAction, progress);
                return;
            }

            _ReportAction(progress);

        }

        /// <summary>
        /// Replaces the bar's usual text with the message from the last report applied; it is null
        /// until the first report arrives.
        /// </summary>
        private void ProgressBarControl_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = _Message;
        }

        private readonly System.Threading.CancellationTokenSource _TokenSource;
        private readonly System.Action<PELDEBEX.Utils.Common.AsyncRequestProgress> _ReportAction;
        private string _Message;
    }
}
