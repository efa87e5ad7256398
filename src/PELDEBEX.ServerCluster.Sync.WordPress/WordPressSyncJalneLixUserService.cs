/*
 * Adapts IJalneLixUserService to the WordPress sync's entity-service interface for JalneLix users.
 * Get, Save and Update pass straight through, and Initialize does no per-run setup. Delete is
 * refused with NotSupportedException, and no distinction values are offered.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixUserService : IWordPressSyncJalneLixUserService
    {
        #region Fields

        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IJalneLixUserService m_jalneLixUserService;

        #endregion Fields

        #region Constructor

        public WordPressSyncJalneLixUserService(IJalneLixUserService jalneLixUserService)
        {
            m_jalneLixUserService = jalneLixUserService;
        }

        #endregion Constructor

        #region IWordPressSyncService

        /// <summary>
        /// This service has no per-run state to reset, so the sync config is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        #endregion IWordPressSyncService

        #region ISyncEntityService<Guid, SystemUser>

        public SystemUser Get(Guid id)
        {
            return m_jalneLixUserService.Get(id);
        }

        public SystemUser Save(SystemUser entity)
        {
            return m_jalneLixUserService.Save(entity);
        }

        public SystemUser Update(SystemUser entity)
        {
            return m_jalneLixUserService.Update(entity);
        }

        /// <summary>
        /// Users are never removed from JalneLix through this path, so callers cannot rely on
        /// deletion here.
        /// </summary>
        public void Delete(Guid id)
        {
            throw new NotSupportedException();
        }

        #endregion ISyncEntityService<Guid, SystemUser>

        public IList<string> GetDistinction(SystemUser entity)
        {
            // Returns a new empty list, so JalneLix users contribute no distinction values through
            // this service.
            return new List<string>();
        }
    }
}
