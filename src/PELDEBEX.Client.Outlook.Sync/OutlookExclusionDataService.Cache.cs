using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public abstract partial class OutlookExclusionDataService<TExclusion, TEntityId>
    {
        /// <summary>
        /// Saves each id as an exclusion of the owner and keeps the saved record in the cache.
        /// </summary>
        public void AddExclusionList(Guid ownerId, IList<TEntityId> exclusionList)
        {
            EnsureExclusions(ownerId);

            foreach (TEntityId exclusionId in exclusionList)
            {
                TExclusion exclusion = AddExclusionId(ownerId, exclusionId);
                m_cacheService.Set(exclusion.Id, exclusion);
            }
        }

        /// <summary>
        /// Reloads the cache from the server when the owner changes or the server holds another
        /// number of exclusions than the cache.
        /// </summary>
        private void EnsureExclusions(Guid ownerId)
        {
            if (m_currentOwnerId != ownerId)
            {
                m_cacheService.ClearCache();
                m_currentOwnerId = ownerId;
            }

            if (m_cacheService.GetCount() == GetCount(ownerId))
                return;

            m_cacheService.ClearCache();
            foreach (TExclusion exclusion in LoadAll(ownerId))
            {
                m_cacheService.Set(exclusion.Id, exclusion);
            }
        }
    }
}
