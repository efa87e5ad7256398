/*
 * Reads one owner's Outlook contact exclusion records through the data-access object handed to the
 * base class. LoadAll returns them and Count gives their number, both using the same owner filter.
 * Each runs under a read-only Spring transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookContactExclusionService : ObjectService<OutlookContactExclusion>, IOutlookContactExclusionService
    {
        /// <summary>
        /// Outlook 联系人同步设置
        /// </summary>
        /// <param name="outlookContactExclusionDao"></param>
        public OutlookContactExclusionService(IOutlookContactExclusionDao outlookContactExclusionDao)
            : base(outlookContactExclusionDao)
        {
        }

        /// <summary>
        /// 取得指定 Outlook 联系人同步设置
        /// </summary>
        /// <param name="ownerId">用户Id</param>
        /// <returns>符合条件的 联系人同步设置列表</returns>
        [Transaction(ReadOnly = true)]
        public IList<OutlookContactExclusion> LoadAll(Guid ownerId)
        {
            // Records are filtered by OwnerId before ToList. An unknown owner yields an empty
            // list, not null.
            return m_objectDao.GetQuery<OutlookContactExclusion>().Where(c => c.OwnerId == ownerId).ToList();
        }

        /// <summary>
        /// 取得指定Outlook联系人同步设置数量
        /// </summary>
        /// <param name="ownerId">用户Id</param>
        /// <returns>数量</returns>
        [Transaction(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            // This matches LoadAll's filter, so for the same data the result equals
            // LoadAll(ownerId).Count, and it is 0 when nothing matches.
            return m_objectDao.GetQuery<OutlookContactExclusion>().Count(c => c.OwnerId == ownerId);
        }
    }
}
