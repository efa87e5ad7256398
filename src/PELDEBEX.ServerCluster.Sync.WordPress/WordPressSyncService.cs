/*
 * Runs a background thread that repeatedly checks whether a WordPress sync is due and, if so, runs
 * a fixed sequence of sync services against the configured WordPress forms. Start builds the
 * service lists from the Spring context and starts the thread. Run calls RunWordPressSync with a
 * 10-second pause between calls, but RunWordPressSync only does work when sync is enabled,
 * licensed and the configured interval has passed. Each run zeroes configured form ids that
 * WordPress does not report, syncs and maps users, then caches data and runs custom-field,
 * pre-sync, main and post-sync services in that order. Stop aborts the thread and waits for it.
 */
using Microsoft.Extensions.Logging;
using Spring.Context.Support;
using System;
using System.Collections.Generic;
using System.Threading;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using System.Linq;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Periodic WordPress sync service
    /// </summary>
    public class WordPressSyncService : IWordPressSyncService
    {
        #region Members

        /// <summary>
        /// One static logger shared by all instances, created for the declaring type found by
        /// reflection.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Worker thread created by Start and ended by Stop; null until Start is called.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Custom-field sync entries. They run after the custom-field services are cached and
        /// before the entity caches are reset.
        /// </summary>
        private IList<SyncInfo> _customFieldSyncServiceList;
        /// <summary>
        /// Pre-sync entries, run after the entity caches are reloaded and before the main list.
        /// </summary>
        private IList<SyncInfo> _preSyncServiceList;
        /// <summary>
        /// Main entity sync entries, run after the pre-sync list in each pass.
        /// </summary>
        private IList<SyncInfo> _syncServiceList;
        /// <summary>
        /// Post-sync entries, run last in each pass, after every entity list above has had its
        /// turn.
        /// </summary>
        private IList<SyncInfo> _postSyncServiceList;

        /// <summary>
        /// Decides whether the WordPressSync feature is licensed; checked on every due run, after
        /// the interval gate.
        /// </summary>
        private readonly ILicenseProxy _licenseProxy;

        /// <summary>
        /// UTC start time of the last due run. It begins at DateTime.MinValue, so the first enabled
        /// check always passes the interval test and runs at once.
        /// </summary>
        private DateTime _lastRunDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Receives the license proxy; every other dependency is pulled from the Spring context
        /// later.
        /// </summary>
        public WordPressSyncService(ILicenseProxy licenseProxy)
        {            

            // Empty lists mean that RunWordPressSync, if called before InitSyncParam, loops over
            // nothing instead of failing on null lists.
            this._customFieldSyncServiceList = new List<SyncInfo>();
            this._preSyncServiceList = new List<SyncInfo>();
            this._syncServiceList = new List<SyncInfo>();
            this._postSyncServiceList = new List<SyncInfo>();

            // Kept for the per-run license check in RunWordPressSync.
            this._licenseProxy = licenseProxy;
        }

        #endregion

        #region Start/Stop Methods

        /// <summary>
        /// Creates the thread, fills the sync lists, then starts the thread.
        /// </summary>
        public void Start()
        {
            // Background thread, so it does not keep the process alive on shutdown; Run is its
            // entry point.
            _thread = new Thread(this.Run) { Name = "WordPressSyncService", IsBackground = true };
            // Must run before _thread.Start so Run never sees the lists while InitSyncParam is
            // still replacing them.
            this.InitSyncParam();
            // From here Run loops until Stop aborts the thread.
            _thread.Start();

            // Logged after Start returns, so the first sync check may already be under way.
            logger.LogDebug("WordPressSyncService Thread started.");
        }

        /// <summary>
        /// Ends the worker thread. If Start was never called or the thread has already exited, this
        /// does nothing.
        /// </summary>
        public void Stop()
        {
            // Both checks are needed: _thread is null before Start, and aborting a finished thread
            // is skipped.
            if (_thread != null && _thread.IsAlive)
            {
                // Raises ThreadAbortException in the worker. Run catches it, resets the abort and
                // breaks out of its loop.
                _thread.Abort();
                // Blocks the caller until Run has logged the abort and returned.
                _thread.Join();
            }
        }

        #endregion

        /// <summary>
        /// Initialize Sync Params
        /// </summary>
        internal void InitSyncParam()
        {
            // Spring application context that supplies every service and DAO below.
            var context = ContextRegistry.GetContext();

            //custom fields
            this._customFieldSyncServiceList = new List<SyncInfo>
            {
                new SyncInfo
                {
                    // Each SyncInfo pairs a service resolved by interface type with the DAO
                    // registered under the name "WordPressConfigurationDao". FormIdFunc is stored,
                    // not called, so the form id is read on each run after CheckFormIds has zeroed
                    // missing forms.
                    SyncService = context.GetObject<IWordPressCompanyCustomFieldSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CompanyCustomFieldFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressContactCustomFieldSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ContactCustomFieldFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectCustomFieldSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectCustomFieldFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityCustomFieldSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityCustomFieldFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskCustomFieldSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskCustomFieldFormId,
                }
            };

            //pre-sync
            this._preSyncServiceList = new List<SyncInfo>
            {
                new SyncInfo
                {
                    // Pre-sync group. Built the same way as the custom-field group and run in the
                    // listed order, before the main group, in every pass.
                    SyncService = context.GetObject<IWordPressProductSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProductFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaxSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaxFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCurrencySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CurrencyFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityStageSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityStageFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskPrioritySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskPriorityFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskStatusSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskStatusFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectPrioritySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectPriorityFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectStatusSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectStatusFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillServiceTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillServiceTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillPackageTypeSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillPackageTypeFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillStatusSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillStatusFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillDiscountSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillDiscountFormId,
                }
            };

            //sync
            this._syncServiceList = new List<SyncInfo>()
            {
                new SyncInfo
                {
                    // Main group. Each entry runs only when its form id, read through FormIdFunc,
                    // is non-zero after CheckFormIds.
                    SyncService = context.GetObject<IWordPressCategorySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CategoryFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressInvoiceSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.InvoiceFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTicketSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TicketFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunitySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCalendarSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CalendarFormId,
                }
            };

            //post-sync
            this._postSyncServiceList = new List<SyncInfo>()
            {                
                new SyncInfo
                {
                    // Post-sync group. It runs after the main group in the same pass, so each
                    // relation service sees the entity syncs that just finished.
                    SyncService = context.GetObject<IWordPressContactToCategorySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ContactToCategoryFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressContactToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ContactToCompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressContactToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ContactToProjectFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCompanyToCategorySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CompanyToCategoryFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCompanyToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CompanyToProjectFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteToCompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteToContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteToCategorySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteToCategoryFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressNoteToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.NoteToProjectFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressProjectToCategorySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.ProjectToCategoryFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTicketToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TicketToContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressInvoiceToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.InvoiceToContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressInvoiceToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.InvoiceToCompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillToContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressWaybillToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.WaybillToCompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskToContactFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskToCompanyFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressTaskToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.TaskToProjectFormId,
                }
                ,new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityToContactFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityToCompanyFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityToProjectFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityToTaskSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityToTaskFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressOpportunityToNoteSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.OpportunityToNoteFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCalendarToContactSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CalendarToContactFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCalendarToCompanySyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CalendarToCompanyFormId,
                }
                , new SyncInfo
                {
                    SyncService = context.GetObject<IWordPressCalendarToProjectSyncService>(),
                    ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                    FormIdFunc = (wordPressConfig) => wordPressConfig.CalendarToProjectFormId,
                }
            };

        }

        #region Methods

        /// <summary>
        /// 任务线程 处理同步队列
        /// </summary>
        internal void Run()
        {
            // Polling period only. How often a full sync actually runs is set by
            // CheckIntervalBySeconds inside RunWordPressSync.
            var intervalTime = TimeSpan.FromSeconds(10);

            // Loops until a ThreadAbortException, raised by Stop, breaks out.
            while (true)
            {
                // The sleep is inside the try, so an abort that arrives while sleeping is handled
                // by the same catch.
                try
                {
                    // Returns quickly when sync is disabled, not yet due or not licensed, so most
                    // passes only re-read the config.
                    this.RunWordPressSync();

                    // Fixed 10-second pause between checks whether the last call succeeded or not.
                    Thread.Sleep(intervalTime);
                }
                catch (ThreadAbortException e)
                {
                    // Cancels the automatic re-raise of the abort at the end of the catch block,
                    // so the break below ends the loop normally.
                    Thread.ResetAbort();

                    // Logged at error level even when Stop caused the abort.
                    logger.LogError(e, this.GetType().Name + " Thread Aborted and Reset by use.");
                    // Leaves the loop, so Run returns and the Join in Stop completes.
                    break;
                }
                catch (Exception e)
                {
                    // Any other failure from a sync pass is logged and the loop carries on; the
                    // next pass starts with a fresh read of the config.
                    logger.LogError(e, this.GetType().Name + " Thread Exception.");
                    // Same pause as the success path, so repeated failures are retried about every
                    // 10 seconds.
                    Thread.Sleep(intervalTime);
                }
            }
        }

        /// <summary>
        /// Does one sync pass if it is enabled, due and licensed. The steps run in order: form-id
        /// check, user sync and mapping, custom-field cache and sync, metadata initialization,
        /// entity cache reload, then the pre-sync, main and post-sync lists.
        /// </summary>
        internal void RunWordPressSync()
        {
            // All services are resolved again on every pass, not kept in fields.
            var context = ContextRegistry.GetContext();
            var sysUserService = context.GetObject<IUserService>();
            var wordPressConfigService = context.GetObject<IWordPressConfigService>();
            var wordPressApiService = context.GetObject<IWordPressApiService>();
            var wordPressUserService = context.GetObject<IWordPressUserService>();
            var wordPressUserPairService = context.GetObject<IWordPressUserPairService>();
            var jalneLixUserService = context.GetObject<IJalneLixUserService>();


            // Current WordPress account settings. Its Config object is changed in place below by
            // CheckFormIds and read by every FormIdFunc.
            var wordPressAccount = wordPressConfigService.Get();

            // A zero or negative interval falls back to 600 seconds. For example, 0 becomes 600,
            // so a full pass runs at most once every 10 minutes.
            if (wordPressAccount.CheckIntervalBySeconds <= 0)
            {
                // Only the loaded object is changed here; nothing in this method saves it.
                wordPressAccount.CheckIntervalBySeconds = 600;
            }

            // The interval default is applied before this check, but a disabled account still
            // returns before any further work.
            if (!wordPressAccount.Enabled)
            {
                // _lastRunDateTime is not updated here, so once sync is enabled the next 10-second
                // poll runs a full pass straight away.
                return;
            }

            // Example: CheckIntervalBySeconds 300 gives a 5-minute interval, so about thirty
            // 10-second polls return at the check below before the next full pass.
            var syncInterval = TimeSpan.FromSeconds(wordPressAccount.CheckIntervalBySeconds);

            // Uses UTC, so local clock changes do not shift the interval.
            if (DateTime.UtcNow - this._lastRunDateTime < syncInterval)
            {
                return;
            }

            // Stamped before the license check and before any sync. A pass that is unlicensed,
            // fails or ends early still waits a full interval before the next attempt.
            this._lastRunDateTime = DateTime.UtcNow;

            // Without a full license for WordPressSync the pass stops here and logs every
            // interval.
            if (!this._licenseProxy.HasFullLicense(ClientFeatureType.WordPressSync))
            {
                logger.LogInformation("No authorization WordPressSync features.");
                return;
            }

            // Set of form ids that the WordPress API reports for this account; CheckFormIds
            // compares every configured id against it.
            var formIds = wordPressApiService.LoadAllFormIds(wordPressAccount.Config);
            // Must run before any FormIdFunc call, so that forms missing on WordPress end up with
            // id 0 and their syncs are skipped by Sync.
            this.CheckFormIds(wordPressAccount.Config, formIds);

            //pre-sync
            {
                // User preparation has its own try, so a failure here is logged and the pass goes
                // on to the user mapping.
                try
                {
                    // Both user caches are filled before the user sync that uses them.
                    jalneLixUserService.CacheAll();
                    // WordPress user cache for this account's config.
                    wordPressUserService.CacheAll(wordPressAccount.Config);

                    //create WordPressUserSyncService and sync WordPress Users to JalneLix Users.
                    var wordPressUserSyncService = new SyncInfo
                    {
                        SyncService = context.GetObject<IWordPressUserSyncService>(),
                        ConfigurationDao = context.GetObject<IWordPressConfigurationDao>("WordPressConfigurationDao"),
                        FormIdFunc = (wordPressConfig) => wordPressConfig.UserFormId,
                    };
                    // Built on each pass rather than kept in a list. Config takes the UserFormId
                    // that CheckFormIds left, so the user sync is skipped when that form is
                    // missing.
                    wordPressUserSyncService.Config = wordPressUserSyncService.FormIdFunc(wordPressAccount.Config);
                    // Runs the user sync ahead of all other syncs, so the user lists loaded below
                    // include its results.
                    this.Sync(wordPressAccount.Config, wordPressUserSyncService);
                }
                catch (Exception e)
                {
                    // The message names this step so user-sync failures can be told apart from
                    // list-entry failures.
                    logger.LogError(e, "WordPressSyncService -> Arrange Pre-sync.");
                }
            }

            // System users that are matched to WordPress users by email below.
            var sysUserList = sysUserService.LoadAll(true);

            // Mapping WordPress Users and JalneLix Users
            var wordPressUserList = wordPressUserService.LoadAll(wordPressAccount.Config, new DateTime(2011, 11, 11));
            // Active WordPress users by email, giving the WordPress user name. Uses the default
            // case-sensitive comparer.
            var wordPressUserEmailDicts = new Dictionary<string, string>();
            // Active WordPress users by email, giving the numeric WordPress user id.
            var wordPressEmailIdDicts = new Dictionary<string, long>();
            // Only active users enter the two dictionaries. Two active users with the same email
            // make Add throw, which ends the pass; Run logs it.
            foreach (var wordPressUser in wordPressUserList)
            {
                // Inactive WordPress users are left out, so no system user can be mapped to them.
                if (wordPressUser.Status == WordPressStatus.Active)
                {
                    logger.LogDebug(wordPressUser.Email + "=" + wordPressUser.WordPressUserName);
                    // Add, not an indexer, so a duplicate email throws instead of overwriting.
                    wordPressUserEmailDicts.Add(wordPressUser.Email, wordPressUser.WordPressUserName);
                    // Uses the same key as the line above, so the two dictionaries always hold the
                    // same emails.
                    wordPressEmailIdDicts.Add(wordPressUser.Email, wordPressUser.Id);
                }
            }

            // Case-insensitive on the WordPress user name, unlike the email lookup above.
            var usernameUserIdDicts = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            // Reverse of the map above: system user id to WordPress user name.
            var userIdUsernameDicts = new Dictionary<Guid, string>();
            // WordPress user id to system user id.
            var wordPressUserIdUserIdDicts = new Dictionary<long, Guid>();
            // System user id to WordPress user id.
            var userIdWordPressUserIdDicts = new Dictionary<Guid, long>();

            // A system user is matched when its Username equals an active WordPress user's Email
            // exactly. Example: email E with name N and id 42, and system user Username E with Id
            // G, give N→G, G→N, 42→G and G→42.
            foreach (var sysUser in sysUserList)
            {
                // Case-sensitive match, because wordPressUserEmailDicts uses the default comparer.
                if (wordPressUserEmailDicts.TryGetValue(sysUser.Username, out var wordPressUsername))
                {
                    logger.LogDebug($"JalneLixUserEmail[{wordPressUsername}] = JalneLixUserId[{sysUser.Id}]");
                    // Throws if two system users map to WordPress names that differ only by case,
                    // since this dictionary ignores case.
                    usernameUserIdDicts.Add(wordPressUsername, sysUser.Id);
                    userIdUsernameDicts.Add(sysUser.Id, wordPressUsername);

                    // Cannot miss, because both email dictionaries were filled together.
                    var wordPressUserId = wordPressEmailIdDicts[sysUser.Username];
                    wordPressUserIdUserIdDicts.Add(wordPressUserId, sysUser.Id);
                    userIdWordPressUserIdDicts.Add(sysUser.Id, wordPressUserId);
                }
            }

            // no JalneLix user found
            if (userIdUsernameDicts.Count == 0)
            {
                // With no matched users the pass stops here, after the user sync but before any
                // custom-field or entity work. The next attempt waits a full interval because the
                // time was already stamped.
                return;
            }

            // Hands over all four maps, in both directions for names and for ids. Every sync below
            // runs after this call.
            wordPressUserPairService.SetUserMapping(userIdUsernameDicts, usernameUserIdDicts, userIdWordPressUserIdDicts, wordPressUserIdUserIdDicts);

            //load customfields configuration.
            foreach (var wordPressCustomFieldService in context.GetObjects<IWordPressCustomFieldService>().Values)
            {
                // Each custom-field service has its own try, so one failure does not stop the
                // others from caching.
                try
                {
                    // Fills this service's cache for the account before the custom-field syncs
                    // that follow.
                    wordPressCustomFieldService.CacheAll(wordPressAccount.Config);
                }
                catch (Exception e)
                {
                    // Logs which custom-field service failed, then moves on to the next one.
                    logger.LogError(e, this.GetType().Name + " -> " + wordPressCustomFieldService.GetType().Name);
                }
            }

            // Custom-field syncs run in list order; each entry's Config is refreshed from the
            // current form ids first.
            foreach (var syncService in this._customFieldSyncServiceList)
            {
                // Reassigned on every pass because SyncInfo objects outlive a pass and the form
                // ids may have changed or been zeroed.
                syncService.Config = syncService.FormIdFunc(wordPressAccount.Config);
                // A failure in one entry is logged and the next entry still runs.
                try
                {
                    // Skips without logging when Config is 0.
                    this.Sync(wordPressAccount.Config, syncService);
                }
                catch (Exception e)
                {
                    // Uses the assembly-qualified type name so the failing service can be
                    // identified exactly.
                    logger.LogError(e, this.GetType().Name + " Sync Error: " + syncService.SyncService.GetType().AssemblyQualifiedName);
                }
            }

            //load configuration in mini meta data services.
            context.GetObject<IJalneLixWordPressContactService>().Initialize();
            // These Initialize calls have no try of their own. An exception here ends the pass,
            // and Run logs it.
            context.GetObject<IJalneLixWordPressCompanyService>().Initialize();
            // Same as above, for the project service.
            context.GetObject<IJalneLixWordPressProjectService>().Initialize();
            // Same as above, for the opportunity service.
            context.GetObject<IJalneLixWordPressOpportunityService>().Initialize();
            // Last of the Initialize calls; entity cache reload follows.
            context.GetObject<IJalneLixWordPressTaskService>().Initialize();

            // Reloads every registered entity service cache before the pre-sync, main and
            // post-sync lists run.
            foreach (var wordPressEntityService in context.GetObjects<IWordPressEntityService>().Values)
            {
                // Custom-field and user services are skipped; both were already cached earlier in
                // this pass.
                if (!(wordPressEntityService is IWordPressCustomFieldService) && !(wordPressEntityService is IWordPressUserService))
                {
                    // One service failing to reset or cache is logged and does not stop the rest.
                    try
                    {
                        // Reset comes before CacheAll, so each cache is rebuilt for this pass.
                        wordPressEntityService.Reset();
                        // Loaded with the account config that CheckFormIds adjusted earlier.
                        wordPressEntityService.CacheAll(wordPressAccount.Config);
                    }
                    catch (Exception e)
                    {
                        // Logs which entity service failed to reload.
                        logger.LogError(e, this.GetType().Name + " -> " + wordPressEntityService.GetType().Name);
                    }
                }
            }

            // Pre-sync entries run before the main list in each pass.
            foreach (var syncService in this._preSyncServiceList)
            {
                // Refreshed from the current config, so a form zeroed by CheckFormIds makes Sync
                // skip this entry.
                syncService.Config = syncService.FormIdFunc(wordPressAccount.Config);
                try
                {
                    // Errors are caught per entry, so later pre-sync entries still run.
                    this.Sync(wordPressAccount.Config, syncService);
                }
                catch (Exception e)
                {
                    // Logs the failing service's assembly-qualified type name.
                    logger.LogError(e, this.GetType().Name + " Sync Error: " + syncService.SyncService.GetType().AssemblyQualifiedName);
                }
            }

            // Main list runs after all pre-sync entries have been tried.
            foreach (var syncService in this._syncServiceList)
            {
                // Same per-pass refresh of the form id as in the other loops.
                syncService.Config = syncService.FormIdFunc(wordPressAccount.Config);
                try
                {
                    // A throwing entry leaves its saved timestamps as they were, because Save
                    // inside Sync is never reached.
                    this.Sync(wordPressAccount.Config, syncService);
                }
                catch (Exception e)
                {
                    // Logged per entry; the loop goes on.
                    logger.LogError(e, this.GetType().Name + " Sync Error: " + syncService.SyncService.GetType().AssemblyQualifiedName);
                }
            }

            // Post-sync runs last, after the main list has finished.
            foreach (var syncService in this._postSyncServiceList)
            {
                // Refreshed from the current form ids as in the other loops.
                syncService.Config = syncService.FormIdFunc(wordPressAccount.Config);
                try
                {
                    // Each entry runs alone, so one failing relation sync does not block the
                    // others.
                    this.Sync(wordPressAccount.Config, syncService);
                }
                catch (Exception e)
                {
                    // Logs the failing service and continues to the next entry.
                    logger.LogError(e, this.GetType().Name + " Sync Error: " + syncService.SyncService.GetType().AssemblyQualifiedName);
                }
            }
        }

        /// <summary>
        /// Sets each configured form id that is not in formIdHashSet to 0, changing wordPressConfig
        /// in place. Sync treats 0 as "skip", so any form WordPress no longer reports switches off
        /// its sync for this pass. Example: ContactFormId 7 and a set {3, 5} give ContactFormId 0,
        /// and the contact entry is skipped.
        /// </summary>
        private void CheckFormIds(WordPressConfig wordPressConfig, HashSet<int> formIdHashSet)
        {
            // An id that is already 0 and not in the set is set to 0 again, so the value does not
            // change.
            if (!formIdHashSet.Contains(wordPressConfig.CategoryFormId))
            {
                wordPressConfig.CategoryFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CompanyFormId))
            {
                wordPressConfig.CompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ContactFormId))
            {
                wordPressConfig.ContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ProjectFormId))
            {
                wordPressConfig.ProjectFormId = 0;
            }

            if (!formIdHashSet.Contains(wordPressConfig.ProjectTypeFormId))
            {
                wordPressConfig.ProjectTypeFormId = 0;
            }

            if (!formIdHashSet.Contains(wordPressConfig.ProjectPriorityFormId))
            {
                wordPressConfig.ProjectPriorityFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ProjectStatusFormId))
            {
                wordPressConfig.ProjectStatusFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillServiceTypeFormId))
            {
                wordPressConfig.WaybillServiceTypeFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillPackageTypeFormId))
            {
                wordPressConfig.WaybillPackageTypeFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillStatusFormId))
            {
                wordPressConfig.WaybillStatusFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillDiscountFormId))
            {
                wordPressConfig.WaybillDiscountFormId = 0;
            }
            // Custom-field form ids are checked the same way, which keeps the custom-field syncs
            // from running against forms that are missing.
            if (!formIdHashSet.Contains(wordPressConfig.ContactCustomFieldFormId))
            {
                wordPressConfig.ContactCustomFieldFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CompanyCustomFieldFormId))
            {
                wordPressConfig.CompanyCustomFieldFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ProjectCustomFieldFormId))
            {
                wordPressConfig.ProjectCustomFieldFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskCustomFieldFormId))
            {
                wordPressConfig.TaskCustomFieldFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityCustomFieldFormId))
            {
                wordPressConfig.OpportunityCustomFieldFormId = 0;
            }
            // The pre-sync lookup form ids get the same treatment.
            if (!formIdHashSet.Contains(wordPressConfig.ProductFormId))
            {
                wordPressConfig.ProductFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaxFormId))
            {
                wordPressConfig.TaxFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CurrencyFormId))
            {
                wordPressConfig.CurrencyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.NoteTypeFormId))
            {
                wordPressConfig.NoteTypeFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityStageFormId))
            {
                wordPressConfig.OpportunityStageFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityTypeFormId))
            {
                wordPressConfig.OpportunityTypeFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskPriorityFormId))
            {
                wordPressConfig.TaskPriorityFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskStatusFormId))
            {
                wordPressConfig.TaskStatusFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskTypeFormId))
            {
                wordPressConfig.TaskTypeFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CalendarFormId))
            {
                wordPressConfig.CalendarFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CalendarToCompanyFormId))
            {
                wordPressConfig.CalendarToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CalendarToContactFormId))
            {
                wordPressConfig.CalendarToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CalendarToProjectFormId))
            {
                wordPressConfig.CalendarToProjectFormId = 0;
            }
            // A zeroed UserFormId makes the user sync skip, but the user mapping still runs after
            // it.
            if (!formIdHashSet.Contains(wordPressConfig.UserFormId))
            {
                wordPressConfig.UserFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillFormId))
            {
                wordPressConfig.WaybillFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TicketFormId))
            {
                wordPressConfig.TicketFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.NoteFormId))
            {
                wordPressConfig.NoteFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskFormId))
            {
                wordPressConfig.TaskFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityFormId))
            {
                wordPressConfig.OpportunityFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.InvoiceFormId))
            {
                wordPressConfig.InvoiceFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.EstimateFormId))
            {
                wordPressConfig.EstimateFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ManualPaymentFormId))
            {
                wordPressConfig.ManualPaymentFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.DiscountFormId))
            {
                wordPressConfig.DiscountFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaxesFormId))
            {
                wordPressConfig.TaxesFormId = 0;
            }
            // Relation form ids used by the post-sync list are checked from here on.
            if (!formIdHashSet.Contains(wordPressConfig.ContactToCategoryFormId))
            {
                wordPressConfig.ContactToCategoryFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.NoteToContactFormId))
            {
                wordPressConfig.NoteToContactFormId = 0;
            }

            if (!formIdHashSet.Contains(wordPressConfig.NoteToCompanyFormId))
            {
                wordPressConfig.NoteToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.NoteToProjectFormId))
            {
                wordPressConfig.NoteToProjectFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.NoteToCategoryFormId))
            {
                wordPressConfig.NoteToCategoryFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CompanyToCategoryFormId))
            {
                wordPressConfig.CompanyToCategoryFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ProjectToCategoryFormId))
            {
                wordPressConfig.ProjectToCategoryFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.CompanyToProjectFormId))
            {
                wordPressConfig.CompanyToProjectFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ContactToCompanyFormId))
            {
                wordPressConfig.ContactToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.ContactToProjectFormId))
            {
                wordPressConfig.ContactToProjectFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TicketToContactFormId))
            {
                wordPressConfig.TicketToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.InvoiceToCompanyFormId))
            {
                wordPressConfig.InvoiceToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.InvoiceToContactFormId))
            {
                wordPressConfig.InvoiceToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillToCompanyFormId))
            {
                wordPressConfig.WaybillToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.WaybillToContactFormId))
            {
                wordPressConfig.WaybillToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskToCompanyFormId))
            {
                wordPressConfig.TaskToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskToContactFormId))
            {
                wordPressConfig.TaskToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.TaskToProjectFormId))
            {
                wordPressConfig.TaskToProjectFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityToCompanyFormId))
            {
                wordPressConfig.OpportunityToCompanyFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityToContactFormId))
            {
                wordPressConfig.OpportunityToContactFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityToProjectFormId))
            {
                wordPressConfig.OpportunityToProjectFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityToTaskFormId))
            {
                wordPressConfig.OpportunityToTaskFormId = 0;
            }
            if (!formIdHashSet.Contains(wordPressConfig.OpportunityToNoteFormId))
            {
                wordPressConfig.OpportunityToNoteFormId = 0;
            }
        }

        /// <summary>
        /// Runs one sync service and saves its sync state.
        /// </summary>
        /// <param name="wordPressConfig">WordPress configuration</param>
        /// <param name="syncParam">Sync service and its configuration</param>
        /// <param name="externalUserName">External user name</param>
        private void Sync(WordPressConfig wordPressConfig, SyncInfo syncParam, string externalUserName = null)
        {
            // 0 means no form or a form that CheckFormIds removed. The call returns without
            // logging or touching saved state.
            if (syncParam.Config == 0)
            {
                return;
            }
            // Start time is logged in local time, while the run gating uses UTC.
            logger.LogInformation(string.Format("{0}->{1} sync started. {2}", this.GetType().Name, syncParam.SyncService.GetType().Name, DateTime.Now));
            // Loads the saved sync state for this service from its DAO.
            var syncConfig = syncParam.ConfigurationDao.Get();
            // Attaches the current, already checked WordPress config for the duration of the sync.
            syncConfig.WordPressConfig = wordPressConfig;
            // Empty user id and the given user name, which is null in every call made in this
            // class.
            syncConfig.UserId = Guid.Empty;
            // Stays null unless a caller passes externalUserName.
            syncConfig.UserName = externalUserName;

            // No second argument and a default token, which can never be cancelled, so the call
            // runs until it returns or throws; Stop's abort is the only way to interrupt it.
            var syncResult = syncParam.SyncService.Sync(syncConfig, null, default(CancellationToken));

            // Stores the new high-water marks from the result; they are read again on the next
            // Get.
            syncConfig.LastSyncedJalneLixDateTime = syncResult.LastSyncedJalneLixDateTime;
            // Same for the external side.
            syncConfig.LastSyncedExternalDateTime = syncResult.LastSyncedExternalDateTime;
            // Cleared before Save, so the saved record does not carry the WordPress config object.
            syncConfig.WordPressConfig = null;
            // Reached only if the sync returned; if it threw, the old timestamps remain and the
            // next pass starts from the same point.
            syncParam.ConfigurationDao.Save(syncConfig);
            // Logged only on success, so a missing end line after a start line means the service
            // threw.
            logger.LogInformation(this.GetType().Name + " -> " + syncParam.SyncService.GetType().Name + " sync ended. " + $"{DateTime.Now}");

        }

        #endregion

        /// <summary>
        /// Holds one sync step: a service, the DAO for its state, a selector for its form id and
        /// the id chosen for the current pass. Instances are reused across passes, and only Config
        /// is changed.
        /// </summary>
        private class SyncInfo
        {
            /// <summary>
            /// Service whose Sync is called with the loaded configuration.
            /// </summary>
            public ISyncService SyncService { get; set; }

            /// <summary>
            /// Loads and saves the sync state, including the last-synced timestamps, around each
            /// call.
            /// </summary>
            public IWordPressConfigurationDao ConfigurationDao { get; set; }

            /// <summary>
            /// Form id for the current pass, set from FormIdFunc just before Sync; 0 makes Sync
            /// skip the entry.
            /// </summary>
            public int Config { get; set; }

            /// <summary>
            /// Picks this entry's form id from the account config. It is read on each pass so it
            /// sees the values set by CheckFormIds.
            /// </summary>
            public Func<WordPressConfig, int> FormIdFunc { get; set; }
        }
    }
}
