/*
 * Runs a background loop for one account that keeps walking an ordered list of component services
 * and decides, for each one on each pass, whether to run it now, based on force flags, the
 * freshness of its prerequisites and the time since its last run. Start initializes every
 * component one after another in index order, subscribes to status-control events and then starts
 * a background thread. Stop cancels the token, joins that thread, disposes the components in
 * reverse order and unsubscribes. One ComponentInfo per component, each guarded by its own
 * DataLock, is shared between the loop thread, the status event handler, StartSync and the
 * completion callbacks of async components. Two further abstract bases only store the account, and
 * for entity services the sync parameters, in Init for subclasses to use.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// 預設帳號同步服務
    /// </summary>
    public abstract class DefaultAccountSyncService : IDefaultAccountSyncService
    {
        #region 宣告

        #region 帳號 Logger
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        #endregion

        #region 帳號同步服務
        /// <summary>
        /// 進度服務
        /// </summary>
        private readonly ISyncAccountProgressService syncAccountProgressService;
        /// <summary>
        /// 事件服務
        /// </summary>
        private readonly ISyncAccountEventService syncAccountEventService;
        #endregion

        #region 執行緒同步
        /// <summary>
        /// 記憶體同步鎖標記
        /// </summary>
        private bool isLock = true;
        /// <summary>
        /// Cancel控制
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// 執行緒
        /// </summary>
        private Thread thread;
        #endregion

        #region 帳號參數
        /// <summary>
        /// 帳號參數
        /// </summary>
        private readonly AccountBase account;
        /// <summary>
        /// Get 帳號參數
        /// </summary>
        private AccountBase Account => account;
        #endregion

        #region 帳號元件服務
        /// <summary>
        /// 帳號元件服務
        /// </summary>
        private readonly IReadOnlyList<IDefaultAccountComponentService> accountComponentServices;
        /// <summary>
        /// Get 帳號元件服務
        /// </summary>
        private IReadOnlyList<IDefaultAccountComponentService> AccountComponentServices => accountComponentServices;
        #endregion

        #region 帳號元件資訊集合
        /// <summary>
        /// 帳號元件資訊集合
        /// </summary>
        private readonly IDictionary<string, ComponentInfo> componentInfoByNameDic;
        /// <summary>
        /// Get 帳號元件資訊集合
        /// </summary>
        protected IDictionary<string, ComponentInfo> ComponentInfoByNameDic => componentInfoByNameDic;
        #endregion

        #region 帳號元件資訊
        /// <summary>
        /// 帳號元件資訊
        /// </summary>
        protected class ComponentInfo
        {
            /// <summary>
            /// 鎖物件
            /// </summary>
            private readonly object dataLock = new object();
            /// <summary>
            /// Get 鎖物件
            /// </summary>
            public object DataLock => dataLock;

            /// <summary>
            /// 是否強制開始
            /// </summary>
            private bool isForceStart = false;

            /// <summary>
            /// Get/Set
            /// </summary>
            public bool IsForceStart
            {
                // These accessors take no lock themselves; every caller in this class wraps them
                // in DataLock, and new callers must do the same.
                get
                {
                    return isForceStart;
                }
                // This is a one-shot trigger. The status event handler and the prerequisite check
                // set it to true, and the loop resets it to false under the lock as it consumes
                // it.
                set
                {
                    isForceStart = value;
                }
            }

            /// <summary>
            /// 是否強制開始最新一輪執行
            /// </summary>
            private bool isForceStartFullRound = false;
            
            /// <summary>
            /// Get/Set
            /// </summary>
            public bool IsForceStartFullRound
            {
                // StartSync sets this flag. The loop clears it only for an async component whose
                // IsRunning is false; otherwise it stays set and is checked again on later passes.
                get
                {
                    return isForceStartFullRound;
                }
                set
                {
                    isForceStartFullRound = value;
                }
            }

            /// <summary>
            /// 最後執行時間
            /// </summary>
            private DateTime lastRunDateTime;

            /// <summary>
            /// Get/Set
            /// </summary>
            public DateTime LastRunDateTime
            {
                // The default value is DateTime.MinValue, so on the first pass now minus this
                // value is far larger than any interval. A component is therefore due at once,
                // unless it is async and AutoSync is false.
                get
                {
                    return lastRunDateTime;
                }
                set
                {
                    lastRunDateTime = value;
                }
            }

            /// <summary>
            /// 最後完成時間
            /// </summary>
            private DateTime lastFinishDateTime;

            /// <summary>
            /// Get/Set
            /// </summary>
            public DateTime LastFinishDateTime
            {
                // Only the async completion callback writes this value; the loop never touches it.
                get
                {
                    return lastFinishDateTime;
                }
                set
                {
                    lastFinishDateTime = value;
                }
            }

            /// <summary>
            /// 最後成功完成時間
            /// </summary>
            private DateTime lastSuccessFinishDateTime;

            /// <summary>
            /// Get/Set
            /// </summary>
            public DateTime LastSuccessFinishDateTime
            {
                // This is copied from LastFinishDateTime only when a finish reports success, so
                // after a failure it still holds the time of the last success.
                get
                {
                    return lastSuccessFinishDateTime;
                }
                set
                {
                    lastSuccessFinishDateTime = value;
                }
            }

            /// <summary>
            /// 最後是否成功
            /// </summary>
            private bool isLastSuccess;

            /// <summary>
            /// Get/Set
            /// </summary>
            public bool IsLastSuccess
            {
                // The async completion callback writes this together with LastErrorMessage, under
                // the same lock.
                get
                {
                    return isLastSuccess;
                }
                set
                {
                    isLastSuccess = value;
                }
            }

            /// <summary>
            /// 錯誤訊息
            /// </summary>
            private string lastErrorMessage;

            /// <summary>
            /// Get/Set
            /// </summary>
            public string LastErrorMessage
            {
                get
                {
                    return lastErrorMessage;
                }
                set
                {
                    lastErrorMessage = value;
                }
            }
        }
        #endregion

        #endregion

        #region 建構子
        /// <summary>
        /// 建構子
        /// </summary>
        /// <param name="account">帳號</param>
        /// <param name="accountComponentServices">帳號元件服務</param>
        /// <param name="syncAccountProgressService">帳號進度同步服務</param>
        /// <param name="syncAccountEventService">帳號事件同步服務</param>
        protected DefaultAccountSyncService(AccountBase account, IReadOnlyList<IDefaultAccountComponentService> accountComponentServices,
            ISyncAccountProgressService syncAccountProgressService, ISyncAccountEventService syncAccountEventService)
        {
            //設定 account
            this.account = account;

            //設定 syncAccountProgressService
            this.syncAccountProgressService = syncAccountProgressService;
            //設定 syncAccountEventService
            this.syncAccountEventService = syncAccountEventService;

            //排序帳號元件服務
            this.accountComponentServices = accountComponentServices.OrderBy(m => m.Index).ToList();

            //初始化 帳號元件資訊集合
            componentInfoByNameDic = new Dictionary<string, ComponentInfo>();
            // Services are already sorted by Index here (OrderBy is stable), and every later pass
            // walks them in this order. The indexer assignment means a duplicate Name replaces the
            // earlier entry instead of throwing, so both services would then read the later info.
            foreach (var accountComponentService in AccountComponentServices)
            {
                // Each lambda below captures this info directly, so the callback updates the info
                // created for its own service even if the dictionary entry is later replaced.
                var info = new ComponentInfo();

                //設定 帳號元件資訊集合
                ComponentInfoByNameDic[accountComponentService.Name] = info;
                //異步服務
                if (accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService)
                {
                    //訂閱 背景帳號元件異步結束事件
                    asyncDefaultAccountComponentService.AsyncComponentFinishEvent += (asyncComponentFinishEventArgs) =>
                    {
                        // The lock keeps the finish time, the success flag, the error and the
                        // success time consistent for readers on the loop thread.
                        lock (info.DataLock)
                        {
                            //最後完成時間
                            info.LastFinishDateTime = DateTime.UtcNow;

                            //最後是否成功
                            info.IsLastSuccess = asyncComponentFinishEventArgs.IsSuccess;
                            //錯誤訊息
                            info.LastErrorMessage = asyncComponentFinishEventArgs.ErrorMessage;

                            //若 最後是否成功
                            if (info.IsLastSuccess)
                            {
                                //最後成功時間
                                info.LastSuccessFinishDateTime = info.LastFinishDateTime;
                            }
                        }
                    };
                }
            }
        }
        #endregion

        #region 啟動服務
        /// <summary>
        /// 啟動服務
        /// </summary>
        /// <returns></returns>
        public async Task Start()
        {
            //若 不是第一次啟動
            if (isLock == false)
            {
                // isLock starts true and the first Start sets it to false. A second call throws,
                // Stop never resets the flag, and a Start whose Initialize throws still leaves it
                // false with no thread started.
                throw new ApplicationException($"prevent repeated startup。");
            }

            //標記 不是第一次啟動
            isLock = false;

            //訂閱 帳號同步狀態控制事件
            syncAccountEventService.AccountSyncStatusManageEvent += SyncAccountEventService_AccountSyncStatusManageEvent;

            //遍歷 元件服務(等到所有服務初始化完畢)
            foreach (var accountComponentService in AccountComponentServices)
            {
                //初始化
                await accountComponentService.Initialize();
            }

            //設定 取消
            cancellationTokenSource = new CancellationTokenSource();
            //設定 執行緒
            thread = new Thread(RunThread)
            {
                //設定 名稱
                Name = $"Default service for account {Account.Name}",
                //設定 為背景
                IsBackground = true
            };

            //啟動
            thread.Start();
        }
        #endregion

        #region 停止服務
        /// <summary>
        /// 停止服務
        /// </summary>
        /// <returns></returns>
        public async Task Stop()
        {
            //等待
            await Task.CompletedTask;

            //取消
            cancellationTokenSource?.Cancel();

            //等待執行緒結束
            thread?.Join();
            // Join blocks until the loop sees the token. Nulling the field makes a repeated Stop
            // skip Join through the null-conditional call, and because the thread has ended, no
            // component runs while disposal follows.
            thread = null;

            //反轉 帳號元件服務
            foreach (IDefaultAccountComponentService accountComponentService in AccountComponentServices.Reverse())
            {
                //結束
                await accountComponentService.Dispose();
            }

            //釋放
            cancellationTokenSource?.Dispose();
            // With the field null, a second Stop skips Cancel and Dispose instead of touching a
            // disposed source.
            cancellationTokenSource = null;

            //取消訂閱 帳號同步狀態控制事件
            syncAccountEventService.AccountSyncStatusManageEvent -= SyncAccountEventService_AccountSyncStatusManageEvent;
        }
        #endregion

        #region (事件)帳號同步控制
        /// <summary>
        /// (事件)帳號同步控制
        /// </summary>
        /// <param name="sender">事件發送者</param>
        /// <param name="e">事件參數</param>
        private void SyncAccountEventService_AccountSyncStatusManageEvent(object sender, AccountSyncStatusManageEventArgs e)
        {
            //若 不是指定帳號，則返回
            if (e.AccountId != Account.Id)
            {
                // Every account instance subscribes to the same event service, so events for other
                // accounts must be ignored here.
                return;
            }

            //遍歷 帳號元件服務
            foreach (var accountComponentService in AccountComponentServices)
            {
                //若 開始同步
                if (e.IsStartSync == true)
                {
                    // Every component name was added in the constructor, so this lookup finds an
                    // entry for each service in the list.
                    var info = ComponentInfoByNameDic[accountComponentService.Name];

                    // The loop thread reads and clears this flag under the same lock, so a flag
                    // set here is seen on the next pass.
                    lock (info.DataLock)
                    {
                        //標記 強制開始同步(開始同步時)
                        info.IsForceStart = true;
                    }

                    // The continue skips the end branch, so an event with both IsStartSync and
                    // IsEndSync true only sets the force flags and stops nothing.
                    continue;
                }

                //若 結束同步(結束同步後)
                if (e.IsEndSync == true)
                {
                    //若 為異步服務
                    if (accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService)
                    {
                        //停止
                        asyncDefaultAccountComponentService.Stop();
                    }
                }
            }
        }
        #endregion

        #region 強制開始同步
        /// <summary>
        /// 强制开始同步
        /// </summary>
        /// <param name="componentName"></param>
        protected void StartSync(string componentName)
        {
            // The Dictionary indexer throws KeyNotFoundException for a name that is not one of the
            // component names.
            var info = ComponentInfoByNameDic[componentName];

            // This only queues the request. The loop honours it on a pass where the component is
            // async and not running.
            lock (info.DataLock)
            {
                //标记 强制开始同步
                info.IsForceStartFullRound = true;
            }
        }
        #endregion

        #region 執行元件服務 (執行緒 第二層)
        /// <summary>
        /// 執行緒進入點
        /// </summary>
        private void RunThread()
        {
            // This reads the field on the new thread, which works because Start assigns
            // cancellationTokenSource before calling thread.Start.
            RunComponentService(cancellationTokenSource.Token);
        }

        /// <summary>
        /// 執行元件服務
        /// </summary>
        /// <param name="cancellationToken">取消</param>
        private void RunComponentService(CancellationToken cancellationToken)
        {
            //只要不取消，則繼續執行
            while (true)
            {
                //帳號元件服務
                foreach (IDefaultAccountComponentService accountComponentService in AccountComponentServices)
                {
                    //若 要求取消
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // This break leaves only the foreach. The check after the loop then ends
                        // the while, so components later in the order are skipped for the rest of
                        // this pass.
                        break;
                    }

                    // Prerequisite gating applies only to async components; plain components are
                    // judged only by their own flags and interval.
                    if (accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService)
                    {
                        // One timestamp is used for every prerequisite comparison in this check.
                        var now = DateTime.UtcNow;
                        var isRun = true;
                        // Each key is a component name looked up in ComponentInfoByNameDic; each
                        // value supplies the autoSync flag and the maximum age for that
                        // prerequisite.
                        foreach (var preSyncComponent in asyncDefaultAccountComponentService.PreSyncComponents)
                        {
                            // This reads the prerequisite's own info, not this component's, so it
                            // takes the prerequisite's lock.
                            var preComponentInfo = ComponentInfoByNameDic[preSyncComponent.Key];
                            lock (preComponentInfo.DataLock)
                            {
                                // If a prerequisite is marked to start and its last run is older
                                // than its allowed age, the prerequisite is forced and this
                                // component is skipped for this pass. The component is checked
                                // again on a later pass, once the prerequisite has run and updated
                                // its LastRunDateTime. Example: with an interval of 5 minutes, a
                                // prerequisite last run 6 minutes ago holds this component back.
                                if (preSyncComponent.Value.autoSync && now - preComponentInfo.LastRunDateTime > preSyncComponent.Value.interval)
                                {
                                    // The loop does not stop at the first stale prerequisite, so
                                    // every stale one is flagged in the same pass.
                                    preComponentInfo.IsForceStart = true;
                                    isRun = false;
                                }
                            }
                        }
                        // A single stale prerequisite is enough to hold this component back.
                        if (!isRun)
                        {
                            // This skips only this component; later components in the order are
                            // still checked in this pass.
                            continue;
                        }
                    }

                    //执行下一轮判断及修改
                    {
                        //标记 强制开始同步
                        bool isForceStart = false;
                        // The time is captured before the run and stored afterwards, so
                        // LastRunDateTime marks when a run began. With a 60 s interval, a run
                        // starting at t=0 that takes 45 s is due again at t=60, not t=105.
                        var now2 = DateTime.UtcNow;
                        // Steps from here on are shared by plain and async components that passed
                        // the prerequisite gate.
                        var componentInfo = ComponentInfoByNameDic[accountComponentService.Name];
                        // The decision and the IsRunning mark are made under one lock, so the
                        // event handler and StartSync cannot change the flags halfway through.
                        lock (componentInfo.DataLock)
                        {
                            //若 强制开始同步
                            if (componentInfo.IsForceStart == true)
                            {
                                // The one-shot flag is consumed here, so one request yields one
                                // run.
                                isForceStart = true;
                                componentInfo.IsForceStart = false;
                            }
                            // A full-round request is granted only when the async component
                            // reports it is not running; a plain component never takes this
                            // branch.
                            if ((componentInfo.IsForceStartFullRound == true) &&
                                accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService2 &&
                                !asyncDefaultAccountComponentService2.IsRunning)
                            {
                                // Clearing the flag here makes each StartSync call lead to at most
                                // one such forced run.
                                isForceStart = true;
                                componentInfo.IsForceStartFullRound = false;
                            }
                            //若 不是强制开始同步
                            if (isForceStart == false)
                            {
                                //若 同步服务为异步服务
                                if (accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService3)
                                {
                                    // An async component with AutoSync false runs only when
                                    // forced. With AutoSync true it runs once now minus
                                    // LastRunDateTime reaches Interval; a plain component uses
                                    // only the interval test.
                                    isForceStart = asyncDefaultAccountComponentService3.AutoSync && (now2 - componentInfo.LastRunDateTime >= accountComponentService.Interval);
                                }
                                else
                                {
                                    //时间未到，跳过
                                    isForceStart = now2 - componentInfo.LastRunDateTime >= accountComponentService.Interval;
                                }
                            }

                            //若 要开始且为异步服务
                            if (isForceStart == true
                                && accountComponentService is IDefaultAccountAsyncComponentService asyncDefaultAccountComponentService1)
                            {
                                //执行中
                                asyncDefaultAccountComponentService1.IsRunning = true;
                            }
                        }

                        // The run happens outside the lock, so the event handler and completion
                        // callbacks are not blocked while a component works.
                        if (isForceStart)
                        {
                            //执行 帳號元件服務
                            RunAccountComponentService(accountComponentService, cancellationToken);

                            //锁定代码块
                            lock (componentInfo.DataLock)
                            {
                                //标记 本次执行时间
                                componentInfo.LastRunDateTime = now2;
                            }
                        }
                    }
                }

                //若 要求取消
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                //等待
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        /// <summary>
        /// 執行帳號元件服務
        /// </summary>
        /// <param name="defaultAccountComponentService">預設帳號元件服務</param>
        /// <param name="cancellationToken">取消</param>
        private void RunAccountComponentService(IDefaultAccountComponentService defaultAccountComponentService, CancellationToken cancellationToken)
        {
            // Wait blocks the loop thread until Run finishes or the token is cancelled. Faults and
            // cancellation surface as exceptions that are logged below, and the loop then
            // continues, so LastRunDateTime is still stamped for a run that failed.
            try
            {
                //執行
                defaultAccountComponentService.Run(syncAccountProgressService, cancellationToken).Wait(cancellationToken);
            }
            catch (Exception ex)
            {
                //記錄錯誤
                logger.LogError(ex, "Default service such as {DefaultServiceType} is in error", defaultAccountComponentService.Name);
            }
        }
        #endregion
    }

    /// <summary>
    /// 同步引擎轉換服務
    /// </summary>
    /// <typeparam name="TJalneLixEntity">JalneLix 實體型別</typeparam>
    /// <typeparam name="TExternalEntity">外部實體型別</typeparam>
    public abstract class SyncEngineConvertService<TJalneLixEntity, TExternalEntity> : ISyncEngineConvertService<TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class
        where TExternalEntity : class
    {
        #region 宣告

        #region 帳號
        /// <summary>
        /// 帳號
        /// </summary>
        protected AccountBase Account { get; private set; }
        #endregion

        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="account">帳號</param>
        /// <returns></returns>
        public virtual async Task Init(AccountBase account)
        {
            //等待
            await Task.CompletedTask;

            //設定 帳號
            Account = account;
        }
        #endregion

        #region 轉為外部實體
        /// <summary>
        /// 轉為外部實體
        /// </summary>
        /// <param name="jalneLixEntity">JalneLix 實體</param>
        /// <param name="externalEntity">外部實體</param>
        /// <returns></returns>
        public abstract Task<TExternalEntity> ConvertJalneLixToExternal(TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity = null);
        #endregion

        #region 轉為 JalneLix 實體
        /// <summary>
        /// 轉為 JalneLix 實體
        /// </summary>
        /// <param name="externalEntity">外部實體</param>
        /// <param name="jalneLixEntity">JalneLix 實體</param>
        /// <returns></returns>
        public abstract Task<TJalneLixEntity> ConvertExternalToJalneLix(TExternalEntity externalEntity, TJalneLixEntity jalneLixEntity = null);
        #endregion
    }

    /// <summary>
    /// 同步引擎實體服務
    /// </summary>
    /// <typeparam name="TSyncEntityState">同步實體狀態型別</typeparam>
    /// <typeparam name="TSyncInfo">同步參數型別</typeparam>
    public abstract class SyncEngineEntityService<TSyncEntityState, TSyncInfo> : ISyncEngineEntityService<TSyncEntityState, TSyncInfo>
    {
        #region 屬性

        #region 帳號
        /// <summary>
        /// 帳號
        /// </summary>
        protected AccountBase Account { get; private set; }
        #endregion

        #region 同步參數
        /// <summary>
        /// 同步參數
        /// </summary>
        protected TSyncInfo SyncInfo { get; set; }
        #endregion

        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="account">帳號</param>
        /// <param name="syncInfo">同步參數</param>
        /// <returns></returns>
        public virtual async Task Init(AccountBase account, TSyncInfo syncInfo)
        {
            //等待
            await Task.CompletedTask;

            //設定 帳號
            Account = account;
            //設定 同步參數
            SyncInfo = syncInfo;
        }
        #endregion

        #region 同步
        /// <summary>
        /// 同步
        /// </summary>
        /// <param name="syncOperationType">同步操作型別</param>
        /// <param name="syncEntityState">同步實體狀態</param>
        /// <param name="progress">進度</param>
        /// <param name="cancellationToken">取消</param>
        /// <returns></returns>
        public abstract Task Sync(SyncOperationType syncOperationType, TSyncEntityState syncEntityState,
            IExtendProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken);
        #endregion
    }
}
