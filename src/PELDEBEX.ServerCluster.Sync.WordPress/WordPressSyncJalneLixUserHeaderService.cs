/*
 * Supplies the JalneLix side's user sync headers, keyed by user id, to the WordPress sync. Both
 * loading methods ignore their filter arguments and return every header from IJalneLixUserService.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixUserHeaderService :
        WordPressSyncJalneLixEntityHeaderService<JalneLixUserSyncHeader>,
        IWordPressSyncJalneLixUserHeaderService
    {
        #region Fields

        private readonly IJalneLixUserService m_jalneLixUserService;

        #endregion Fields

        #region Constructor

        public WordPressSyncJalneLixUserHeaderService(IJalneLixUserService jalneLixUserService)
        {
            m_jalneLixUserService = jalneLixUserService;
        }

        #endregion Constructor

        #region ISyncEntityHeaderService<Guid,JalneLixUserSyncHeader>

        public override IDictionary<Guid, JalneLixUserSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // userId and lastSync are not read. ToDictionary throws if two headers share an Id.
            return m_jalneLixUserService.LoadAllHeader().ToDictionary(m => m.Id);
        }

        public override IDictionary<Guid, JalneLixUserSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // idList is not read either, so the result is the same as from LoadAllHeaders.
            return m_jalneLixUserService.LoadAllHeader().ToDictionary(m => m.Id);
        }

        #endregion ISyncEntityHeaderService<Guid,JalneLixUserSyncHeader>

        public override IList<string> GetDistinctions(JalneLixUserSyncHeader entityHeader)
        {
            // The username is the single value used to tell JalneLix user headers apart.
            return new List<string> { entityHeader.Username };
        }
    }
}
