/*
 * Bridges the sync framework's waybill package type header lookups to the package type header
 * service, by change time or by id list. Neither load uses the user id, and no header field is
 * reported as a distinction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressSyncJalneLixWaybillPackageTypeHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillPackageTypeSyncHeader>, IWordPressSyncJalneLixWaybillPackageTypeHeaderService
	{
		private readonly IWaybillPackageTypeSyncHeaderService _waybillPackageTypeSyncHeaderService;
		
		public WordPressSyncJalneLixWaybillPackageTypeHeaderService(IWaybillPackageTypeSyncHeaderService waybillPackageTypeSyncHeaderService)
		{
			_waybillPackageTypeSyncHeaderService = waybillPackageTypeSyncHeaderService;
		}

		/// <summary>
		/// A new empty list is returned on each call, so package type headers never contribute any
		/// distinction values.
		/// </summary>
		public override IList<string> GetDistinctions(WaybillPackageTypeSyncHeader entityHeader)
		{
			return new List<string>
			{
			};
		}

		/// <summary>
		/// userId is not passed on; the result depends only on lastSync, so it is the same for any
		/// user.
		/// </summary>
		public override IDictionary<Guid, WaybillPackageTypeSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
		{
			return _waybillPackageTypeSyncHeaderService.LoadAll(lastSync);
		}

		/// <summary>
		/// userId is ignored; only the ids in idList select the returned headers.
		/// </summary>
		public override IDictionary<Guid, WaybillPackageTypeSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
		{
			return _waybillPackageTypeSyncHeaderService.LoadAll(idList);
		}
	}
}
