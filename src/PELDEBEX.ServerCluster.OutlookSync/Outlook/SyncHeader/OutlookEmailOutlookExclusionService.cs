/*
 * Reads exclusion records for one owner through the DAO given to the ObjectService base, filtering
 * by OwnerId and either listing or counting the matches.
 */
namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using PELDEBEX.ServerCluster.Object;
    using Spring.Transaction.Interceptor;

    public class OutlookEmailOutlookExclusionService : ObjectService<OutlookEmailOutlookExclusion>, IOutlookEmailOutlookExclusionService
    {
        public OutlookEmailOutlookExclusionService(IOutlookEmailOutlookExclusionDao outlookEmailOutlookExclusionDao)
            : base(outlookEmailOutlookExclusionDao)
        {
        }

        #region IOutlookEmailOutlookExclusionService Members

        /// <summary>
        /// Spring.NET runs this in a read-only transaction; ToList runs the query before returning,
        /// giving an empty list when the owner has none.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<OutlookEmailOutlookExclusion> LoadAll(Guid ownerId)
        {
            return m_objectDao.GetQuery<OutlookEmailOutlookExclusion>()
                .Where(p => p.OwnerId == ownerId)
                .ToList();
        }
		
		[Transaction(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            // Counts under the same OwnerId filter; no matches gives zero.
            return m_objectDao.GetQuery<OutlookEmailOutlookExclusion>()
                .Where(p => p.OwnerId == ownerId)
                .Count();
        }

        #endregion
    }
}
