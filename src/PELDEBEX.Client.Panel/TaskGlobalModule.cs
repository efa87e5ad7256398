/*
 * Keeps the shared task lookup data in TaskGlobal up to date: priorities, statuses, types,
 * metadata and the custom-fields tab name. Initialize fills each value once by calling the same
 * handlers directly, then registers those handlers for the matching update events so later
 * notifications reload them. Every handler replaces its whole value with a fresh load from the
 * server. All writes go through one static lock.
 */
using System;
using System.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    [Module("Task.Modules.Global")]
    public sealed class TaskGlobalModule : BaseClass
    {
        #region Fields

        /// <summary>
        /// This lock is static and therefore shared by all instances, which serializes every write
        /// to TaskGlobal made here.
        /// </summary>
        private static readonly object _lockObj = new object();

        #endregion

        #region Init

        public override void Initialize()
        {
            base.Initialize();

            // The handlers take this same lock again inside the block, so the lock must allow
            // re-entry by the same thread or initialization would block on itself.
            using (TimedLock.Lock(_lockObj))
            {
                TaskUpdateHandler(EventName.TASK_UPDATED, this, EventArgs.Empty);
                TaskStatusUpdateHandler(EventName.TASK_STATUS_UPDATED, this, EventArgs.Empty);
                TaskTypeUpdateHandler(EventName.TASK_TYPE_UPDATED, this, EventArgs.Empty);
                TaskMetaUpdateHandler(EventName.TASK_META_UPDATED, this, EventArgs.Empty);
                // The tab-name setting is fetched explicitly and wrapped in ServerSettingEventArgs
                // so that it passes the handler's type and key checks.
                var serverSettingEventArgs = new ServerSettingEventArgs(ServerProvider.Server.ServerSettingDB.Get(ServerSettingKey.TASK_CUSTOM_FIELDS_TAB_NAME));
                ServerSettingUpdateHandler(EventName.SERVER_SETTING_UPDATED, this, serverSettingEventArgs);
            }

            // Handlers are registered only after the initial load has finished.
            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventName.TASK_UPDATED, TaskUpdateHandler, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventName.TASK_STATUS_UPDATED, TaskStatusUpdateHandler, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventName.TASK_TYPE_UPDATED, TaskTypeUpdateHandler, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventName.TASK_META_UPDATED, TaskMetaUpdateHandler, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventName.SERVER_SETTING_UPDATED, ServerSettingUpdateHandler, true);
        }
        #endregion

        #region Event Handlers

        private EventArgs TaskUpdateHandler(string eventName, object sender, EventArgs e)
        {
            using (TimedLock.Lock(_lockObj))
            {
                // Priorities, statuses and types are ordered by OrderIndex so that lists follow
                // the server's ordering; metas are kept in load order.
                TaskGlobal.TaskPriorities = ServerProvider.Server.TaskPriorityDB.LoadAll().OrderBy(x => x.OrderIndex).ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs TaskStatusUpdateHandler(string eventName, object sender, EventArgs e)
        {
            using (TimedLock.Lock(_lockObj))
            {
                TaskGlobal.TaskStatuses = ServerProvider.Server.TaskStatusDB.LoadAll().OrderBy(x => x.OrderIndex).ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs TaskTypeUpdateHandler(string eventName, object sender, EventArgs e)
        {
            using (TimedLock.Lock(_lockObj))
            {
                TaskGlobal.TaskTypes = ServerProvider.Server.TaskTypeDB.LoadAll().OrderBy(x => x.OrderIndex).ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs TaskMetaUpdateHandler(string eventName, object sender, EventArgs e)
        {
            using (TimedLock.Lock(_lockObj))
            {
                TaskGlobal.TaskMetas = ServerProvider.Server.TaskMetaDB.LoadAll().ToList();
            }

            return EventArgs.Empty;
        }

        private EventArgs ServerSettingUpdateHandler(string eventName, object sender, EventArgs e)
        {
            // Arguments that are not ServerSettingEventArgs are ignored, and so are settings with
            // any key other than the task custom-fields tab name.
            var data = e as ServerSettingEventArgs;

            if (data == null)
            {
                return EventArgs.Empty;
            }

            if (!StringUtils.EqualsInvariant(data.ServerSetting.Key, ServerSettingKey.TASK_CUSTOM_FIELDS_TAB_NAME))
            {
                return EventArgs.Empty;
            }

            using (TimedLock.Lock(_lockObj))
            {
                // A null or empty setting value falls back to the localized default tab name.
                TaskGlobal.CustomFieldsTabName = string.IsNullOrEmpty(data.ServerSetting?.Value) ? LanguageService.GetString(PredefinedCodeKeys.CustomField_Tab_Task) : data.ServerSetting.Value;
            }

            return EventArgs.Empty;
        }

        #endregion
    }
}
