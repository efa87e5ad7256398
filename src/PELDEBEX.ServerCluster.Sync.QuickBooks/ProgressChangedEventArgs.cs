using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// A class for event change event args.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Created static message of instanciate for internal use.
        /// </summary>
        private readonly AsyncRequestProgress _asyncRequestProgress;

        /// <summary>
        /// Gets an static message.
        /// </summary>
        public AsyncRequestProgress AsyncRequestProgress
        {
            get { return _asyncRequestProgress; }
        }

        /// <summary>
        /// Created for internal use only, to store static message
        /// </summary>
        /// <param name="asyncRequestProgress">Static event message</param>
        public ProgressChangedEventArgs(AsyncRequestProgress asyncRequestProgress)
        {
            // The progress object is stored once and can't be changed afterwards through this
            // class, because the field is read-only and has no setter.
            _asyncRequestProgress = asyncRequestProgress;
        }
    }
}
