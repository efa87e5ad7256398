/*
 * Base for per-user exclusion lists held in a cache, where subclasses supply how exclusions are
 * counted, loaded, added and turned into ids. GetExclusionList first calls EnsureExclusions for
 * the owner and then reads the cache, so the cache contents at that point decide the result.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client.ClientService.Service;
using PELDEBEX.ServerCluster.Common.ExceptionHandling;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Impl;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.DevExpress.ServiceModel;
using PELDEBEX.ServerCluster.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public abstract partial class OutlookExclusionDataService<TExclusion, TEntityId> where TExclusion : IObjectBase
    {
        protected OutlookExclusionDataService(ICacheService<Guid, TExclusion> cacheService)
        {
            m_currentOwnerId = Guid.Empty;
            m_cacheService = cacheService;
        }
        protected abstract int GetCount(Guid userId);
        protected abstract IList<TExclusion> LoadAll(Guid userId);
        protected abstract TEntityId GetExclusionId(TExclusion exclusion);
        protected abstract TExclusion AddExclusionId(Guid ownerId, TEntityId exclusionId);
        private readonly ICacheService<Guid, TExclusion> m_cacheService;
        private Guid m_currentOwnerId;
        /// <summary>
        /// Returns one id per cached exclusion, in the cache's LoadAll order; no owner filter is
        /// applied here, so the result depends on what EnsureExclusions left in the cache.
        /// </summary>
        public IList<TEntityId> GetExclusionList(Guid ownerId)
        {
            EnsureExclusions(ownerId);

            IList<TEntityId> exclusionList = new List<TEntityId>();
            foreach (var m in m_cacheService.LoadAll())
            {
                exclusionList.Add(GetExclusionId(m));
            }

            return exclusionList;
        }
    }
}
