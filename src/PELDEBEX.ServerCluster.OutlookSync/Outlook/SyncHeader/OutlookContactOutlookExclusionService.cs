/*
 * Reads OutlookContactOutlookExclusion entities for one owner through the DAO given to the
 * ObjectService base, either as a full list or as a count. Both reads are marked as read-only
 * Spring transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
	/// <summary>
	/// 處理 OutlookContactOutlookExclusion 各種需求的服務
	/// </summary>
	public class OutlookContactOutlookExclusionService : ObjectService<OutlookContactOutlookExclusion>, IOutlookContactOutlookExclusionService
	{
		#region 建構方法

		public OutlookContactOutlookExclusionService(IOutlookContactOutlookExclusionDao outlookContactOutlookExclusionDao) : base(outlookContactOutlookExclusionDao) {
		}

		#endregion 建構方法

		#region IOutlookContactOutlookExclusionService 成員

		/// <summary>
		/// 讀取所有實體
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IList<OutlookContactOutlookExclusion> LoadAll(Guid ownerId) {
			// ToList runs the query inside the read-only transaction, and an owner with no
			// matching rows gets an empty list rather than null.
			return m_objectDao.GetQuery<OutlookContactOutlookExclusion>().Where(o => o.OwnerId == ownerId).ToList();
		}

		[Transaction(ReadOnly = true)]
		public int Count(Guid ownerId) {
			return m_objectDao.GetQuery<OutlookContactOutlookExclusion>().Count(o => o.OwnerId == ownerId);
		}


		#endregion IOutlookContactOutlookExclusionService 成員
	}


}
