/*
 * Supplies company sync headers to the WordPress sync, loaded by change time or by id from the
 * company sync header service. Initialize caches the system company ids. GetDistinctions returns
 * no strings for those companies and, for every other company, one string per email address paired
 * with the owner id.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// A header service class that returns an entity header object with basic properties of a jalnelix entity
    /// for use in syncing.
    /// </summary>
    public class WordPressSyncJalneLixCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<CompanySyncHeader>, IWordPressSyncJalneLixCompanyHeaderService
    {
        private readonly ICompanySyncHeaderService _companySyncHeaderService;
        /// <summary>
        /// Null until Initialize runs; until then GetDistinctions treats no company as a system
        /// company.
        /// </summary>
        private ISet<Guid> _systemCompanyIdSet;

        public WordPressSyncJalneLixCompanyHeaderService(ICompanySyncHeaderService companySyncHeaderService)
        {
            this._companySyncHeaderService = companySyncHeaderService;

        }


        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);

            _systemCompanyIdSet = _companySyncHeaderService.LoadAllSystemCompanyIds();
        }

        /// <summary>
        /// Get Distinctions
        /// </summary>
        /// <param name="jalneLixSyncHeader">JalneLix Sync Header</param>
        /// <returns>list of string</returns>
        public override IList<string> GetDistinctions(CompanySyncHeader jalneLixSyncHeader)
        {
            if (_systemCompanyIdSet != null && _systemCompanyIdSet.Contains(jalneLixSyncHeader.Id))
            {
                return new List<string>();
            }

            // For example, an owner with two email addresses gives two strings, one per address; a
            // company with no addresses gives an empty list.
            return jalneLixSyncHeader.EmailAddresses
                .Select(e => string.Format("userId = {0} emailAddress={1}", jalneLixSyncHeader.OwnerId, e)).ToList();
        }

        public override IDictionary<Guid, CompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // userId is not passed on, so this load is not filtered by user here.
            return _companySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, CompanySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // As above, userId is not used when loading by id.
            return _companySyncHeaderService.LoadAll(idList);
        }
    }
}
