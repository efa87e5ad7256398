/*
 * Answers whether an account needs a full sync and which directions and operations a SyncConfig
 * allows. Each operation check joins a mode gate with that operation's flag. Outbound checks pass
 * the gate for Auto, JalneLixToExternal and Readonly, and inbound checks pass it for Auto,
 * ExternalToJalneLix and Readonly. Any other mode turns the direction off whatever the flags say.
 * Each direction check ORs its three operation checks, so one enabled operation is enough.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// <see cref="SyncConfig"/>的一些常用判断方法
    /// </summary>
    public static class SyncConfigAnalyzerHelper
    {
        /// <summary>
        /// 上次信息流同步时间是否为初始值，判断该账户是否需要做信息流的全量同步
        /// </summary>
        /// <param name="lastSyncedJalneLixDateTime"></param>
        /// <returns></returns>
        public static bool IsJalneLixFullSync(DateTime lastSyncedJalneLixDateTime)
        {
            // Only exact equality with Constants.MinSyncDate means a full sync; a time one tick
            // later already counts as incremental.
            return lastSyncedJalneLixDateTime == Constants.MinSyncDate;
        }
        
        /// <summary>
        /// 上次外部同步时间是否为初始值，判断该账户是否需要做外部的全量同步
        /// </summary>
        /// <param name="lastSyncedExternalDateTime"></param>
        /// <returns></returns>
        public static bool IsExternalFullSync(DateTime lastSyncedExternalDateTime)
        {
            // Checked apart from the information-flow time, so an account can need a full external
            // sync while its information-flow side stays incremental.
            return lastSyncedExternalDateTime == Constants.MinSyncDate;
        }
        
        /// <summary>
        /// 是否从信息流同步到外部
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncFromJalneLixToExternal(SyncConfig syncConfig)
        {
            // Example: with SyncMode.Auto and only IsSyncDeleteFromJalneLix set, this returns true
            // even though adds and updates are off.
            return IsSyncAddFromJalneLix(syncConfig) || IsSyncUpdateFromJalneLix(syncConfig) || IsSyncDeleteFromJalneLix(syncConfig);
        }
        
        /// <summary>
        /// 是否从外部同步到信息流
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncFromExternalToJalneLix(SyncConfig syncConfig)
        {
            // With SyncMode.JalneLixToExternal all three inbound checks fail at the mode gate, so
            // this is false whatever the external flags are.
            return IsSyncAddFromExternal(syncConfig) || IsSyncUpdateFromExternal(syncConfig) || IsSyncDeleteFromExternal(syncConfig);
        }
        
        /// <summary>
        /// 是否同步添加从信息流到外部
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncAddFromJalneLix(SyncConfig syncConfig)
        {
            // Here Readonly passes the gate exactly like Auto, so only the operation flag decides.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.JalneLixToExternal || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncAddFromJalneLix;
        }

        /// <summary>
        /// 是否同步修改从信息流到外部
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncUpdateFromJalneLix(SyncConfig syncConfig)
        {
            // Example: mode ExternalToJalneLix with IsSyncUpdateFromJalneLix true still returns
            // false.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.JalneLixToExternal || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncUpdateFromJalneLix;
        }

        /// <summary>
        /// 是否同步删除从信息流到外部
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncDeleteFromJalneLix(SyncConfig syncConfig)
        {
            // A true flag alone never turns deletes on; the mode must pass the gate too.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.JalneLixToExternal || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncDeleteFromJalneLix;
        }
        
        /// <summary>
        /// 是否同步添加从外部到信息流
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncAddFromExternal(SyncConfig syncConfig)
        {
            // Mirror of the outbound checks: Auto, ExternalToJalneLix and Readonly pass the mode
            // gate, and JalneLixToExternal never does.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.ExternalToJalneLix || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncAddFromExternal;
        }

        /// <summary>
        /// 是否同步修改从外部到信息流
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncUpdateFromExternal(SyncConfig syncConfig)
        {
            // Example: mode JalneLixToExternal with IsSyncUpdateFromExternal true fails the gate
            // and returns false.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.ExternalToJalneLix || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncUpdateFromExternal;
        }

        /// <summary>
        /// 是否同步删除从外部到信息流
        /// </summary>
        /// <param name="syncConfig"></param>
        /// <returns></returns>
        public static bool IsSyncDeleteFromExternal(SyncConfig syncConfig)
        {
            // Any mode outside the three listed leaves inbound deletes off.
            return (syncConfig.SyncMode == SyncMode.Auto || 
                    syncConfig.SyncMode == SyncMode.ExternalToJalneLix || 
                    syncConfig.SyncMode == SyncMode.Readonly) && syncConfig.IsSyncDeleteFromExternal;
        }
    }
}
