/*
 * Runs a background loop that reloads every Microsoft 365 account from the sync account service
 * and passes the whole list to the sync service factory, which matches its running per-account
 * services to that list. Start creates a background thread running Execute, and Stop aborts and
 * joins that thread. Execute repeats one load-and-refresh pass and then sleeps an hour; after any
 * other error it sleeps ten seconds and retries. Run performs a single pass on the caller's thread
 * with no retry or sleep.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccountMonitor : IMicrosoft365AccountMonitor
    {
        //실제 시간은 기본 정보 변경이 이루어질 만할 때로 변경해야 한다. 일단 설정 프로그램이 없어서 넉넉잡아 1시간마다 확인 후 갱신한다.
        static readonly ILogger log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Delay after a successful pass, counted from the end of that pass: a pass that ends at
        /// 10:00 leads to the next one starting at about 11:00.
        /// </summary>
        private readonly TimeSpan FilterInterval = TimeSpan.FromHours(1);
        /// <summary>
        /// Used only after a failed pass, so a failure is retried after 10 seconds instead of
        /// waiting the full hour.
        /// </summary>
        private readonly TimeSpan waitInterval = TimeSpan.FromSeconds(10);
        private readonly IMicrosoft365AccountSyncServiceFactory microsoft365AccountSyncServiceFactory;
        private readonly Integration.ISyncAccountService syncAccountService;
        private Thread thread;

        public Microsoft365AccountMonitor(Integration.ISyncAccountService syncAccountService, IMicrosoft365AccountSyncServiceFactory microsoft365AccountSyncServiceFactory)
        {
            this.syncAccountService = syncAccountService;
            this.microsoft365AccountSyncServiceFactory = microsoft365AccountSyncServiceFactory;
        }

        public void Start() //마스터 쪽에서 호출
        {
            // IsBackground lets the process exit without waiting for this endless loop.
            this.thread = new Thread(this.Execute) { Name = "Microsoft365AccountMonitor", IsBackground = true };
            thread.Start();
        }

        public void Stop() //마스터 쪽에서 호출
        {
            // Calling Stop before Start, or after the loop has already ended, does nothing.
            if (this.thread != null && this.thread.IsAlive)
            {
                this.thread.Abort();
                // Join blocks until Execute has caught the abort and left its loop.
                this.thread.Join();
            }
        }

        //테스트용
        public void Run()
        {
            try
            {
                this.LoadAndRefreshAll();
            }
            catch (ThreadAbortException e)
            {
                log.LogDebug(e, "Microsoft365AccountMonitor Stopped !");
            }
            catch (Exception e)
            {
                log.LogError(e, "Microsoft365AccountMonitor Error !");
            }
        }

        private void Execute() //무조건적으로 호출, 하위 스레드
        {
            while (true)
            {
                try
                {
                    this.LoadAndRefreshAll();
                    // Sleep is inside the try, so an abort that arrives during the hour-long wait
                    // reaches the same handler.
                    Thread.Sleep(this.FilterInterval);
                }
                catch (ThreadAbortException e)
                {
                    // ResetAbort stops the abort from being raised again when the catch block
                    // ends, so the break can end the loop normally.
                    Thread.ResetAbort();
                    log.LogDebug(e, "Microsoft365AccountMonitor Stopped !");
                    break;
                }
                catch (Exception e)
                {
                    // A failed pass does not end the loop; the next attempt comes after
                    // waitInterval.
                    log.LogError(e, "Microsoft365AccountMonitor Error !");
                    Thread.Sleep(this.waitInterval);
                }
            }
        }

        /// <summary>
        /// Blocks on the load task, so a failed load surfaces here as an AggregateException that
        /// reaches the general catch in Execute or Run, and RefreshAll is then skipped.
        /// </summary>
        private void LoadAndRefreshAll()
        {
            //실제로는 변경된 것만 필터링해서 로드해야 하나, 아직 변경에 대한 처리가 내부에서 구현되는 점과 구독을 이건 알아서 체크하여 사용하면 된다는 점에 대하여 고려해 일단 모든 것들을 다시 로드한다.
            var microsoft365Accounts = this.syncAccountService.LoadAllMicrosoft365Account().Result;
            this.RefreshAll(microsoft365Accounts);
        }

        private void RefreshAll(IList<Microsoft365Account> microsoft365Accounts)
        {
            // Blocks until every account is reconciled, so the interval sleep starts only after
            // the refresh has finished.
            this.microsoft365AccountSyncServiceFactory.RefreshMicrosoft365Account(microsoft365Accounts).Wait();
        }
    }
}
