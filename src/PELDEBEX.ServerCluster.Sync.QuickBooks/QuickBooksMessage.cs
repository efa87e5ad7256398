using PELDEBEX.Utils.Common;

using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// A class to encapsulate message to be passed
    /// from server to client.
    /// </summary>
    [DataContract]
    public class QuickBooksMessage
    {
        /// <summary>
        /// MessageType for display.
        /// </summary>
        private QuickBooksMessageType _quickBooksMessageType;

        /// <summary>
        /// AsyncRequestProgress
        /// </summary>
        private AsyncRequestProgress _requestProgress;

        /// <summary>
        /// QuickBooksMessageType
        /// </summary>
        [DataMember]
        public QuickBooksMessageType QuickBooksMessageType
        {
            get { return _quickBooksMessageType; }
            set { _quickBooksMessageType = value; }
        }

        /// <summary>
        /// AsyncRequestProgress
        /// </summary>
        [DataMember]
        public AsyncRequestProgress RequestProgress
        {
            get { return _requestProgress; }
            set { _requestProgress = value; }
        }
    }
}
