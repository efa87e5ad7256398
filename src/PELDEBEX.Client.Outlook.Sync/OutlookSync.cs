/*
 * Hooks Outlook sync into the client module framework, taking its sync control, monitor, agent and
 * logger services from the application-wide service provider. Initialize registers the schedule
 * start and cancel actions, loads the user's accounts into AccountGlobal and then starts the sync
 * monitor. The schedule start action forces a sync and the cancel action cancels it through the
 * control service. Disposing the module asks the agent manage service to stop the agent at the URL
 * given by the address service, and logs a failure instead of throwing it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Outlook sync module
    /// </summary>
    [Module("Outlook.Modules.OutlookSync")]
    public class OutlookSync : Framework.BaseClass
    {
        /// <summary>
        /// Assigned once in the constructor and shared by the handlers and DisposeModule.
        /// </summary>
        private readonly IOutlookSyncControlService _outlookSyncControlService;
        private readonly IOutlookSyncMonitor _outlookSyncMonitor;
        private readonly IOutlookAgentManageService _outlookAgentManageService;
        private readonly IOutlookAgentAddressService _outlookAgentAddressService;
        private readonly ILogger _logger;

        /// <summary>
        /// Constructor
        /// </summary>
        public OutlookSync()
        {
            // GetService<T> returns null for a service that is not registered, so all four
            // services and the logger factory must be registered before the module is constructed.
            _outlookSyncControlService = ApplicationDependencyInjection.ServiceProvider.GetService<IOutlookSyncControlService>();
            _outlookSyncMonitor = ApplicationDependencyInjection.ServiceProvider.GetService<IOutlookSyncMonitor>();
            _outlookAgentAddressService = ApplicationDependencyInjection.ServiceProvider.GetService<IOutlookAgentAddressService>();
            _outlookAgentManageService = ApplicationDependencyInjection.ServiceProvider.GetService<IOutlookAgentManageService>();
            var loggerFactory = ApplicationDependencyInjection.ServiceProvider.GetService<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger<OutlookSync>();
        }

        /// <summary>
        /// Register action handler for sync start and cancel
        /// </summary>
        public override void RegisterHandlers()
        {
            // The base registration runs first, then the two schedule actions are routed to this
            // module's handlers.
            base.RegisterHandlers();
            AddSupportedAction(Framework.Actions.SCHEDULESTART, HandlerScheduleStart, false);
            AddSupportedAction(Framework.Actions.SCHEDULECANCEL, HandlerScheduleCancel, false);
        }

        /// <summary>
        /// Initialize module
        /// </summary>
        public override void Initialize()
        {
            RegisterHandlers();
            // The signed-in user's accounts, whose Outlook one the monitor syncs.
            AccountGlobal.Accounts = new UpdateBag<AccountBase>(UserDB.LoadAccounts());
            // Started last, after AccountGlobal.Accounts has been assigned.
            _outlookSyncMonitor.Start();
        }

        /// <summary>
        /// The action name, sender and arguments are ignored, and an empty result is returned once
        /// ForceSync has been called.
        /// </summary>
        private EventArgs HandlerScheduleStart(string action, object sender, EventArgs e)
        {
            _outlookSyncControlService.ForceSync();
            return EventArgs.Empty;
        }
        private EventArgs HandlerScheduleCancel(string action, object sender, EventArgs e)
        {
            _outlookSyncControlService.Cancel();
            return EventArgs.Empty;
        }

        /// <summary>
        /// The base disposal runs first. Both the URL lookup and StopAgent sit inside the try, so a
        /// failure in either one is logged and disposal still completes.
        /// </summary>
        protected override void DisposeModule()
        {
            base.DisposeModule();
            try
            {
                _outlookAgentManageService.StopAgent(_outlookAgentAddressService.GetOutlookAgentUrlAddress());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed at Stopping Outlook Agent");
            }
        }
    }
}
