/*
 * Reads one owner's Outlook category exclusion records through the data-access object handed to
 * the base class. LoadAll returns the matching records and Count returns how many there are, both
 * using the same owner filter. Each runs under a read-only Spring transaction.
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
    public class OutlookCategoryOutlookExclusionService : ObjectService<OutlookCategoryOutlookExclusion>, IOutlookCategoryOutlookExclusionService
    {
        /// <summary>
        /// Outlook 品类日历同步设置
        /// </summary>
        /// <param name="outlookCategoryOutlookExclusionDao"></param>
        public OutlookCategoryOutlookExclusionService(IOutlookCategoryOutlookExclusionDao outlookCategoryOutlookExclusionDao)
            : base(outlookCategoryOutlookExclusionDao)
        {
        }

        /// <summary>
        /// 取得指定 Outlook 品类日历同步设置
        /// </summary>
        /// <param name="ownerId">用户Id</param>
        /// <returns>符合条件的 品类对象列表</returns>
        [Transaction(ReadOnly = true)]
        public IList<OutlookCategoryOutlookExclusion> LoadAll(Guid ownerId)
        {
            // The owner filter is applied before ToList, so only that owner's records are
            // returned. An owner with no records gets an empty list, never null.
            return m_objectDao.GetQuery<OutlookCategoryOutlookExclusion>().Where(c => c.OwnerId == ownerId).ToList();
        }

        /// <summary>
        /// 取得指定Outlook日历同步设置数量
        /// </summary>
        /// <param name="ownerId">用户Id</param>
        /// <returns>数量</returns>
        [Transaction(ReadOnly = true)]
        public int Count(Guid ownerId)
        {
            // This uses the same predicate as LoadAll, so against unchanged data Count(id) equals
            // LoadAll(id).Count. It returns 0 for an owner with no records.
            return m_objectDao.GetQuery<OutlookCategoryOutlookExclusion>().Count(c => c.OwnerId == ownerId);
        }
    }
}
