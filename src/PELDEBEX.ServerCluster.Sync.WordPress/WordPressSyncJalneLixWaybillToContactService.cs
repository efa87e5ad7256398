using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Service for synchronization of Waybill to Contact relations, placed inside JalneLix.
	/// </summary>
	public class WordPressSyncJalneLixWaybillToContactService : IWordPressSyncJalneLixWaybillToContactService
	{
		private readonly IWaybillToContactService waybillToContactService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressSyncJalneLixWaybillToContactService"/> class.
		/// </summary>
		/// <param name="waybillToContactService">
		/// The waybillToContactService<see cref="IWaybillToContactService"/>.
		/// </param>
		public WordPressSyncJalneLixWaybillToContactService(IWaybillToContactService waybillToContactService)
		{
			// Every operation except Update and GetDistinction forwards to this service.
			this.waybillToContactService = waybillToContactService;
		}

		/// <summary>
		/// Initializes the service with the <see cref="SyncConfig"/>.
		/// </summary>
		/// <param name="syncConfig">The <see cref="SyncConfig"/> to be used in the service.</param>
		public void Initialize(SyncConfig syncConfig)
		{
		}
		#region IObjectGetService<TJalneLixEntity,TJalneLixTId> Members

		/// <summary>
		/// Returns the <see cref="WaybillToContact"/> with the given <paramref name="id"/> as unique id.
		/// </summary>
		/// <param name="id">Unique id of the <see cref="WaybillToContact"/> requested.</param>
		/// <returns>
		/// Requested <see cref="WaybillToContact"/> container returned.
		/// </returns>
		public WaybillToContact Get(Guid id)
		{
			return this.waybillToContactService.Get(id);
		}

		#endregion

		#region ISyncEntityService<TJalneLixEntity,TJalneLixTId> Members

		/// <summary>
		/// Stores the <code>entity</code> in Jalnelix.
		/// </summary>
		/// <param name="entity">
		/// The entity that should be stored in Jalnelix.
		/// </param>
		/// <returns>
		/// The stored entity.
		/// </returns>
		public WaybillToContact Save(WaybillToContact entity)
		{
			return this.waybillToContactService.Save(entity);
		}

		/// <summary>
		/// Returns the supplied <code>entity</code> without updating it.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns>The supplied entity.</returns>
		public WaybillToContact Update(WaybillToContact entity)
		{
			// An update never reaches storage; a link has no fields beyond its two IDs, so a
			// change shows up as a save or a delete, not an edit.
			return entity;
		}

		/// <summary>
		/// Deletes the supplied <paramref name="id">ID</paramref> from Jalnelix.
		/// </summary>
		/// <param name="id">The unique <code>id</code> of the entity that should be removed.</param>
		public void Delete(Guid id)
		{
			this.waybillToContactService.Delete(id);
		}

		/// <summary>
		/// Returns the distinctions of the entity, which are none.
		/// </summary>
		/// <param name="entity">
		/// Any instance of the available entities.
		/// </param>
		/// <returns>
		/// An empty list.
		/// </returns>
		public IList<string> GetDistinction(WaybillToContact entity)
		{
			// No distinctions are reported for the JalneLix entity; the header service supplies
			// them instead.
			return new List<string>();
		}

		#endregion
	}
}
