using System;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The state of a long request, as a worker reports it through IProgress and a caller reads it back.
    /// </summary>
    [Serializable]
    public class AsyncRequestProgress
    {
        public AsyncRequestProgress()
        {
        }

        public AsyncRequestProgress(AsyncRequestStatus status, int current, int total, string message)
        {
            Status = status;
            Current = current;
            Total = total;
            Message = message;
        }

        public AsyncRequestStatus Status { get; set; }

        public int Current { get; set; }

        public int Total { get; set; }

        public string Message { get; set; }
    }
}
