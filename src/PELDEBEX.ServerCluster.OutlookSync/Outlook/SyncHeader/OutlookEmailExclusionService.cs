/*
 * Supplies per-owner reads of OutlookEmailExclusion entities from the DAO passed to the
 * ObjectService base, as a list or a count, each under a read-only Spring transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
	/// <summary>
	/// 處理 OutlookEmailExclusion 各種需求的服務
	/// </summary>
	public class OutlookEmailExclusionService : ObjectService<OutlookEmailExclusion>, IOutlookEmailExclusionService
	{
		#region 建構方法

		public OutlookEmailExclusionService(IOutlookEmailExclusionDao outlookEmailExclusionDao) : base(outlookEmailExclusionDao) {
		}

		#endregion 建構方法

		#region IOutlookEmailExclusionService 成員

		/// <summary>
		/// 讀取所有實體
		/// </summary>
		[Transaction(ReadOnly = true)]
		public IList<OutlookEmailExclusion> LoadAll(Guid ownerId) {
			return m_objectDao.GetQuery<OutlookEmailExclusion>().Where(o => o.OwnerId == ownerId).ToList();
		}

		[Transaction(ReadOnly = true)]
		public int Count(Guid ownerId) {
			// The owner filter is passed to Count on the query, so rows are counted rather than
			// loaded; no matching rows gives zero.
			return m_objectDao.GetQuery<OutlookEmailExclusion>().Count(o => o.OwnerId == ownerId);
		}


		#endregion IOutlookEmailExclusionService 成員
	}


}
