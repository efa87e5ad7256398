/*
 * Offers owner-scoped reads of exclusion records on top of the generic object service. Both
 * methods run in read-only Spring transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookCalendarOutlookExclusionService : ObjectService<OutlookCalendarOutlookExclusion>,
        IOutlookCalendarOutlookExclusionService
    {
        public OutlookCalendarOutlookExclusionService(IOutlookCalendarOutlookExclusionDao
            outlookCalendarOutlookExclusionDao) : base(outlookCalendarOutlookExclusionDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<OutlookCalendarOutlookExclusion> LoadAll(Guid ownerId)
        {
            // Filters on OwnerId through the generic GetQuery. An owner with no records yields an
            // empty list.
            return m_objectDao.GetQuery<OutlookCalendarOutlookExclusion>()
                .Where(obj => obj.OwnerId == ownerId).ToList();
        }

        [Transaction(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            // Uses the same owner filter as LoadAll but returns only the number of matching
            // records.
            return m_objectDao.GetQuery<OutlookCalendarOutlookExclusion>()
                .Where(obj => obj.OwnerId == ownerId).Count();
        }
    }
}
