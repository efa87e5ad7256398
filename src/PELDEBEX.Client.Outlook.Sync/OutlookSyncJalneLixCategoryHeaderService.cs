/*
 * Loads jalneLix category sync headers for the configured user from the server and keeps only
 * top-level categories, those whose parent is the root category, returning them by id. Initialize
 * must run first, because both loaders read the user id from the stored config.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using Shared = PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixCategoryHeaderService : IOutlookSyncJalneLixCategoryHeaderService
    {
        /// <summary>
        /// This is null when Initialize has not run or was given a config that is not an
        /// OutlookSyncConfig; in that case either loader throws NullReferenceException.
        /// </summary>
        private OutlookSyncConfig m_categorySyncConfig;

        public void Initialize(SyncConfig syncConfig)
        {
            m_categorySyncConfig = syncConfig as OutlookSyncConfig;
        }

        public IDictionary<Guid,CategorySyncHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
        {
            // This overload loads headers by last-synced time; the overload below loads them by an
            // id list and filters them the same way.
            var categorySyncHeaderList    = ServerProvider.Server.CategoryDB.LoadAllCategorySyncHeaders(m_categorySyncConfig.UserId, lastSyncedDateTime);
            var rootCategoryId    = Shared.CategoryDB.GetRootCategoryId();

            var jalneLixCategoryHeadersById = new Dictionary<Guid, CategorySyncHeader>();
            foreach (var categoryHeader in categorySyncHeaderList)
            {
                // Nested categories are dropped, keeping only direct children of the root. Add
                // throws ArgumentException if the same id appears twice.
                if (categoryHeader.ParentId == rootCategoryId)
                {
                    jalneLixCategoryHeadersById.Add(categoryHeader.Id, categoryHeader);
                }
            }

            return jalneLixCategoryHeadersById;
        }

        public IDictionary<Guid, CategorySyncHeader> LoadAllHeaders(IList<Guid> idList)
        {
            var categorySyncHeaderList    = ServerProvider.Server.CategoryDB.LoadAllCategorySyncHeaders(m_categorySyncConfig.UserId, idList);
            var rootCategoryId    = Shared.CategoryDB.GetRootCategoryId();

            var jalneLixCategoryHeadersById = new Dictionary<Guid, CategorySyncHeader>();
            foreach (var categoryHeader in categorySyncHeaderList)
            {
                if (categoryHeader.ParentId == rootCategoryId)
                {
                    jalneLixCategoryHeadersById.Add(categoryHeader.Id, categoryHeader);
                }
            }

            return jalneLixCategoryHeadersById;
        }

        public System.Collections.Generic.IList<string> GetDistinctions(CategorySyncHeader entityHeader)
        {
            string displayName = entityHeader?.Name;

            var distinctions = new System.Collections.Generic.List<string>();
            // The name is the only distinction; a null header or a blank name gives an empty list.
            if (!string.IsNullOrWhiteSpace(displayName))
            {
                distinctions.Add(displayName);
            }

            return distinctions;
        }
    }
}
