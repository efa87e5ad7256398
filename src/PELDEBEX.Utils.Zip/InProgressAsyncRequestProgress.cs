/*
 * A progress report that passes status, current, total and message to AsyncRequestProgress and
 * adds a file name and size, both set after construction.
 */
#nullable enable

using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Zip
{
    /// <summary>
    /// Inprogress async request progress.
    /// </summary>
    public class InProgressAsyncRequestProgress : AsyncRequestProgress
    {
        public InProgressAsyncRequestProgress(AsyncRequestStatus status, int current, int total, string message) :
            base(status, current, total, message)

        {
        }

        public string FileName { get; set; }

        public long FileSize { get; set; }
    }
}
