using System;
using System.Collections.Generic;
using System.Linq;

using Spring.Transaction;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    /// <summary>
    /// OutlookCategoryExclusion service.
    /// </summary>
    public class OutlookCategoryExclusionService : Object.ObjectService<OutlookCategoryExclusion>, IOutlookCategoryExclusionService
    {
        /// <summary>
        /// OutlookCategoryExclusion service construct method.
        /// </summary>
        /// <param name="outlookCategoryExclusionDao">OutlookCategoryExclusion dao component.</param>
        public OutlookCategoryExclusionService(IOutlookCategoryExclusionDao outlookCategoryExclusionDao)
            : base(outlookCategoryExclusionDao)
        {
        }

        /// <summary>
        /// Load OutlookCategoryExclusion list.
        /// </summary>
        /// <param name="ownerId">OutlookCategoryExclusion owner id.</param>
        /// <returns></returns>
        [TransactionAttribute(ReadOnly = true)]
        public IList<OutlookCategoryExclusion> LoadAll(Guid ownerId)
        {
            // Filters by owner in the query, so only rows of this owner are loaded; an owner with
            // no exclusions gets an empty list, not null.
            return m_objectDao.GetQuery<OutlookCategoryExclusion>().Where(p => p.OwnerId == ownerId).ToList();
        }

        /// <summary>
        /// Count OutlookCategoryExclusion list.
        /// </summary>
        /// <param name="ownerId">OutlookCategoryExclusion owner id.</param>
        /// <returns></returns>
        [TransactionAttribute(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            // Counts in the query without loading entities, and returns zero when the owner has
            // none; it runs read-only like the load above.
            return m_objectDao.GetQuery<OutlookCategoryExclusion>().Count(p => p.OwnerId == ownerId);
        }
    }
}
