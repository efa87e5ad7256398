/*
 * Holds one CancellationTokenSource for the process lifetime. Stop cancels it, which runs every
 * callback registered on Token, such as the main-form close in OutlookProgram.
 */
using System.Threading;

namespace PELDEBEX.Client.Outlook
{
    public class ProcessManageService : IProcessManageService
    {
        public CancellationTokenSource ProcessCancelTokenSource { get; private set; }

        public ProcessManageService()
        {
            ProcessCancelTokenSource = new CancellationTokenSource();
        }

        public void Stop()
        {
            ProcessCancelTokenSource.Cancel();
        }

        public CancellationToken Token => ProcessCancelTokenSource.Token;
    }
}
