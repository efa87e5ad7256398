/*
 * Holds one cancellation source for the process's lifetime. Stop cancels it, and because it is
 * never replaced, Token stays cancelled afterward.
 */
namespace PELDEBEX.Client.WebApp
{
    using System.Threading;

    public class ProcessManageService : IProcessManageService
    {
        public CancellationTokenSource ProcessCancelTokenSource { get; private set; }
        public ProcessManageService()
        {
            this.ProcessCancelTokenSource = new CancellationTokenSource();
        }

        public void Stop()
        {
            this.ProcessCancelTokenSource.Cancel();
        }

        public CancellationToken Token => this.ProcessCancelTokenSource.Token;
    }
}
