using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using System.Collections.Generic;

	/// <summary>
	/// Entity header service for WordPress Waybill to Company synchronization.
	/// </summary>
	public class WordPressWaybillToCompanyHeaderService : WordPressEntityHeaderService<WordPressWaybillToCompanySyncHeader>,
		IWordPressWaybillToCompanySyncHeaderService
	{
		/// <summary>
		/// Source of the WordPress-side headers; this service only forwards to it.
		/// </summary>
		private readonly IJalneLixWordPressWaybillToCompanyService jalneLixWordPressWaybillToCompanyService;

		/// <summary>
		/// The WordPressWaybillHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressWaybillHeaderPairRepositoryService waybillHeaderPairRepositoryService;

		/// <summary>
		/// The WordPressCompanyHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressCompanyHeaderPairRepositoryService companyHeaderPairRepositoryService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressWaybillToCompanyHeaderService"/> class.
		/// </summary>
		public WordPressWaybillToCompanyHeaderService(IJalneLixWordPressWaybillToCompanyService jalneLixWordPressWaybillToCompanyService, IWordPressWaybillHeaderPairRepositoryService wordPressWaybillHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
		{
			this.jalneLixWordPressWaybillToCompanyService = jalneLixWordPressWaybillToCompanyService;
			this.waybillHeaderPairRepositoryService = wordPressWaybillHeaderPairRepositoryService;
			this.companyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
		}

		/// <summary>
		/// Loads all external entity headers modified since the given
		/// <paramref name="lastSync">time of synchronization</paramref>.
		/// </summary>
		/// <param name="lastSync">
		/// all headers since this timestamp are requested.
		/// </param>
		/// <returns>
		/// all headers modified since the given timestamp.
		/// </returns>
		public override IDictionary<long, WordPressWaybillToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
		{
			// Headers are keyed by the WordPress long ID, matching the long key type of the sync
			// service.
			return this.jalneLixWordPressWaybillToCompanyService.LoadAllHeader(lastSync);
		}

		/// <summary>
		/// Load all requested headers.
		/// </summary>
		/// <param name="idList">
		/// A list containing of internal headers.
		/// </param>
		/// <returns>
		/// The selected headers.
		/// </returns>
		public override IDictionary<long, WordPressWaybillToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
		{
			return this.jalneLixWordPressWaybillToCompanyService.LoadAllHeader(idList);
		}

		/// <summary>
		/// Load all of the distinctions of the entity.
		/// </summary>
		/// <returns>
		/// A list of the distinctions.
		/// </returns>
		public override IList<string> GetDistinctions(WordPressWaybillToCompanySyncHeader entityHeader)
		{
			// The IDs are mapped back to JalneLix GUIDs so the distinction names the same records
			// on both sides; an unpaired ID shows as the empty GUID instead of failing.
			var companyId = this.companyHeaderPairRepositoryService.GetJalneLixId(entityHeader.CompanyId);
			var waybillId = this.waybillHeaderPairRepositoryService.GetJalneLixId(entityHeader.WaybillId);
			var distinction = $"WaybillId: {waybillId} and CompanyId: {companyId}";
			return new List<string> { distinction };
		}
	}
}
