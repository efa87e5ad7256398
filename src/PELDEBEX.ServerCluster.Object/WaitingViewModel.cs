using System;
using System.Threading;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Waiting view model
    /// </summary>
    public class WaitingViewModel : NotifiableObject,IProgress<AsyncRequestProgress>
    {
        private bool m_isBusy;
        private AsyncRequestProgress m_asyncRequestProgress;
        /// <summary>
        /// Replacing the source does not cancel or dispose the previous one.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;

        #region Public Member

        /// <summary>
        /// Gets or sets the is busy.
        /// </summary>
        /// <value>
        /// The is busy.
        /// </value>
        public bool IsBusy
        {
            get { return m_isBusy; }
            // A notification is raised only when the value differs, as SetValue in the base class
            // decides.
            set { SetValue(ref m_isBusy, value); }
        }
        /// <summary>
        /// Gets or sets the async request progress.
        /// </summary>
        /// <value>
        /// The async request progress.
        /// </value>
        public AsyncRequestProgress AsyncRequestProgress
        {
            get { return m_asyncRequestProgress; }
            set { SetValue(ref m_asyncRequestProgress, value); }
        }
        /// <summary>
        /// Gets or sets the cancellation token source.
        /// </summary>
        /// <value>
        /// The cancellation token source.
        /// </value>
        public CancellationTokenSource CancellationTokenSource
        {
            get { return m_cancellationTokenSource; }
            set { SetValue(ref m_cancellationTokenSource, value); }
        }
        #endregion
        /// <summary>
        /// Report async request progress with the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Report(AsyncRequestProgress value)
        {
            // Every report goes through the property setter, so the screen is notified of the new
            // progress on whatever thread the report arrives on.
            AsyncRequestProgress = value;
        }
    }
}
