using System;

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using System.Collections.Generic;

	/// <summary>
	/// Entity header service for synchronization of the Waybill to Contact relation.
	/// </summary>
	public class WordPressSyncJalneLixWaybillToContactHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillToContactSyncHeader>,
		IWordPressSyncJalneLixWaybillToContactHeaderService
	{
		/// <summary>
		/// JalneLix-side header source; the user ID passed to the overrides is not forwarded to it.
		/// </summary>
		private readonly IWaybillToContactSyncHeaderService waybillToContactSyncHeaderService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressSyncJalneLixWaybillToContactHeaderService"/> class.
		/// </summary>
		/// <param name="waybillToContactSyncHeaderService">
		/// The waybillToContactSyncHeaderService<see cref="IWaybillToContactSyncHeaderService"/>.
		/// </param>
		public WordPressSyncJalneLixWaybillToContactHeaderService(IWaybillToContactSyncHeaderService waybillToContactSyncHeaderService)
		{
			this.waybillToContactSyncHeaderService = waybillToContactSyncHeaderService;
		}

		/// <summary>
		/// Loads all entity headers modified since the given
		/// <paramref name="lastSync"> time of synchronization</paramref>.
		/// </summary>
		/// <param name="userId">
		/// The unique id of the user.
		/// </param>
		/// <param name="lastSync">
		/// all headers since this timestamp are requested.
		/// </param>
		/// <returns>
		/// all headers modified since the given timestamp.
		/// </returns>
		public override IDictionary<Guid, WaybillToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
		{
			// The user ID is ignored, so every user sees the same set of changed headers.
			return this.waybillToContactSyncHeaderService.LoadAll(lastSync);
		}

		/// <summary>
		/// Load all requested headers.
		/// </summary>
		/// <param name="userId">
		/// The unique id of the user.
		/// </param>
		/// <param name="idList">
		/// A list containing of all the unique ids which are meant to be retrieved.
		/// </param>
		/// <returns>
		/// The selected headers.
		/// </returns>
		public override IDictionary<Guid, WaybillToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
		{
			return this.waybillToContactSyncHeaderService.LoadAll(idList);
		}

		/// <summary>
		/// Load all of the distinctions of the entity.
		/// </summary>
		/// <returns>
		/// A list of the distinctions.
		/// </returns>
		public override IList<string> GetDistinctions(WaybillToContactSyncHeader entityHeader)
		{
			// Unlike the company header service, these IDs are printed as stored, with no pair
			// lookup.
			var distinction = $"WaybillId: {entityHeader.WaybillId} and ContactId {entityHeader.ContactId}";
			return new List<string> { distinction };
		}
	}
}
