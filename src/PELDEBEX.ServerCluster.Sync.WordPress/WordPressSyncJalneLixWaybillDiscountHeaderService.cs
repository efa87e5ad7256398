/*
 * Bridges the sync framework's waybill discount header lookups to the waybill discount header
 * service, by change time or by id list. Neither load narrows by user, and no header field is
 * reported as a distinction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressSyncJalneLixWaybillDiscountHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillDiscountSyncHeader>, IWordPressSyncJalneLixWaybillDiscountHeaderService
	{
		private readonly IWaybillDiscountSyncHeaderService _waybillDiscountSyncHeaderService;
		
		public WordPressSyncJalneLixWaybillDiscountHeaderService(IWaybillDiscountSyncHeaderService waybillDiscountSyncHeaderService)
		{
			_waybillDiscountSyncHeaderService = waybillDiscountSyncHeaderService;
		}

		/// <summary>
		/// Builds a new empty list on each call, so a waybill discount header never yields any
		/// distinction values.
		/// </summary>
		public override IList<string> GetDistinctions(WaybillDiscountSyncHeader entityHeader)
		{
			return new List<string>
			{
			};
		}

		/// <summary>
		/// The userId argument is not used; headers come from lastSync alone, so every caller gets
		/// the same result for the same time.
		/// </summary>
		public override IDictionary<Guid, WaybillDiscountSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
		{
			return _waybillDiscountSyncHeaderService.LoadAll(lastSync);
		}

		/// <summary>
		/// The userId argument is ignored here too; only the given ids decide which headers are
		/// returned.
		/// </summary>
		public override IDictionary<Guid, WaybillDiscountSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
		{
			return _waybillDiscountSyncHeaderService.LoadAll(idList);
		}
	}
}
