/*
 * Exposes the contact header pair operations by handing each call, unchanged, to the object
 * service held by the ObjectServiceProxy base class and returning its result. The proxy adds no
 * logic and keeps no state of its own; both services given to the constructor go straight to the
 * base.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
	/// <summary>
	/// 負責分派所需要交由 Instance 處理的事項
	/// </summary>
	public class OutlookContactHeaderPairServiceProxy : ObjectServiceProxy<OutlookContactHeaderPair, IOutlookContactHeaderPairService, IObjectMessageService>, IOutlookContactHeaderPairService {
		#region 建構方法

		/// <summary>
		/// Both arguments are passed to the base constructor; how the base uses the message service
		/// is decided outside this class.
		/// </summary>
		public OutlookContactHeaderPairServiceProxy(IOutlookContactHeaderPairService outlookContactHeaderPairService, IObjectMessageService objectMessageService) : base(outlookContactHeaderPairService, objectMessageService) {
		}

		#endregion 建構方法

		#region IOutlookContactHeaderPairService 成員

		public int Count(Guid ownerId) {
			return this.m_objectService.Count(ownerId);
		}

		/// <summary>
		/// The tuple from the underlying service is returned as is, so callers get the same saved
		/// pairs and Guid list it produced.
		/// </summary>
		public ValueTuple<IList<OutlookContactHeaderPair>, IList<Guid>> SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove) {
			return this.m_objectService.SaveOrUpdate(outlookContactHeaderPair, isJalneLixRemove, isExternalRemove);
		}

		public IList<OutlookContactHeaderPair> LoadAll(Guid ownerId) {
			return this.m_objectService.LoadAll(ownerId);
		}

		public IList<ValueTuple<string, string>> LoadAllDistinctFolderIds(Guid ownerId) {
			return this.m_objectService.LoadAllDistinctFolderIds(ownerId);
		}

		public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId) {
			this.m_objectService.UpdateStoreIds(ownerId, newStoreIdsByOldStoreId);
		}

		public void MergeContact(Guid ownerId, IList<Guid> mergeJalneLixIds, Guid mergeToJalneLixId) {
			this.m_objectService.MergeContact(ownerId, mergeJalneLixIds, mergeToJalneLixId);
		}

		public void UpdateFolderIds(Guid ownerId, IList<ValueTuple<string, string, string, string>> changeList) {
			this.m_objectService.UpdateFolderIds(ownerId, changeList);
		}

		#endregion IOutlookContactHeaderPairService 成員
	}
}
