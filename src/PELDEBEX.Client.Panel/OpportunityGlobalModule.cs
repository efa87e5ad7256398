/*
 * Keeps the client-side OpportunityGlobal caches of stages, types, metadata and the custom-fields
 * tab name in step with the server. Initialize fills each cache once by calling the four handlers
 * directly with the same event names they later receive. RegisterHandlers then subscribes those
 * handlers on the default module, so later load-complete, table-change and server-setting events
 * reload the affected cache. Every cache write happens under one static lock.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using System.Text;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    [ModuleAttribute("Opportunity.Modules.Global")]
    public sealed class OpportunityGlobalModule : BaseClass
    {
        /// <summary>
        /// Static, so the handlers of every instance share it and their cache writes never
        /// interleave.
        /// </summary>
        private static readonly object lockObj = new object();

        #region Initialize, RegisterHandlers

        public override void Initialize()
        {
            base.Initialize();

            // Priming runs before RegisterHandlers, so the caches hold server data even if none of
            // these events fires later.
            using (TimedLock.Lock(lockObj))
            {
                HandleModuleLoadedComplete(ModuleInfoCommon.EVENT_ON_MODULE_LOADED_COMPLETE,
                    this /* sender */,
                    EventArgs.Empty /* e */);

                HandleOpportunityTypeDB(ModuleInfoCommon.EVENT_ON_DATABASE_TABLE_OpportunityType_DB_CHANGED,
                    this /* sender */,
                    EventArgs.Empty /* e */);

                HandleOpportunityMetaDBChanged(OpportunityModule.EVENT_ON_DATABASE_TABLE_OpportunityMeta_DB_CHANGED,
                    this /* sender */,
                    EventArgs.Empty /* e */);

                // Reads the current custom-fields setting so the tab-name handler can run as if
                // that setting had just changed.
                ServerSettingEventArgs arg = new ServerSettingEventArgs(ServerProvider.Server.ServerSettingDB.Get(
                    ServerSettingCommon.OPPORTUNITY_CUSTOM_FIELDS_NAME));
                HandleOnServerSettingChanged(ServerSettingCommon.EVENT_ON_SERVER_SETTING_CHANGED,
                    this /* sender */,
                    arg /* e */);
            }

            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            // Event names match those used when priming in Initialize, so a later event reruns
            // exactly the same reload.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(ModuleInfoCommon.EVENT_ON_MODULE_LOADED_COMPLETE,
                HandleModuleLoadedComplete, true);

            ModuleInfoCollection.DefaultModule.AddSupportedEvent(ModuleInfoCommon.EVENT_ON_DATABASE_TABLE_OpportunityType_DB_CHANGED,
                HandleOpportunityTypeDB, true);

            ModuleInfoCollection.DefaultModule.AddSupportedEvent(OpportunityModule.EVENT_ON_DATABASE_TABLE_OpportunityMeta_DB_CHANGED,
                HandleOpportunityMetaDBChanged, true);

            ModuleInfoCollection.DefaultModule.AddSupportedEvent(ServerSettingCommon.EVENT_ON_SERVER_SETTING_CHANGED,
                HandleOnServerSettingChanged, true);
        }

        private EventArgs HandleOnServerSettingChanged(string e, object sender, EventArgs n)
        {
            var arg = n as ServerSettingEventArgs;
            // Events whose arguments are not ServerSettingEventArgs are ignored.
            if (arg == null) return EventArgs.Empty;

            // Only the custom-fields setting matters; a change to any other key leaves the tab
            // name untouched.
            if (!StringUtils.EqualsInvariant(arg.ServerSetting.Key, ServerSettingCommon.OPPORTUNITY_CUSTOM_FIELDS_NAME))
                return EventArgs.Empty;

            using (TimedLock.Lock(lockObj))
            {
                // A null or empty value falls back to the localized CustomerFields label; any
                // other value is used as-is.
                OpportunityGlobal.CustomFieldsTabName =
                    string.IsNullOrEmpty(arg.ServerSetting?.Value) ?
                    LanguageService.GetString(LanguageAssetCommon.CustomerFields) :
                    arg.ServerSetting.Value;
            }

            return EventArgs.Empty;
        }

        private EventArgs HandleModuleLoadedComplete(string e, object sender, EventArgs n)
        {
            using (TimedLock.Lock(lockObj))
            {
                // Replaces the stage list wholesale with a fresh server load sorted by OrderIndex,
                // so consumers see stages in configured order.
                OpportunityGlobal.OpportunityStages =
                    ServerProvider.Server.OpportunityStageDB.LoadAll()
                    .OrderBy(s => s.OrderIndex)
                    .ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs HandleOpportunityTypeDB(string e, object sender, EventArgs n)
        {
            using (TimedLock.Lock(lockObj))
            {
                // Types are reloaded and sorted by OrderIndex, like stages.
                OpportunityGlobal.OpportunityTypes =
                    ServerProvider.Server.OpportunityTypeDB.LoadAll()
                    .OrderBy(t => t.OrderIndex)
                    .ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs HandleOpportunityMetaDBChanged(string e, object sender, EventArgs n)
        {
            using (TimedLock.Lock(lockObj))
            {
                // Metadata is kept in the order the server returns it; no sorting is applied.
                OpportunityGlobal.OpportunityMetas =
                    ServerProvider.Server.OpportunityMetaDB.LoadAll().ToList();
            }
            return EventArgs.Empty;
        }
        #endregion
    }
}
