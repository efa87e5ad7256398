/*
 * Adapts the shared WordPress entity service base to waybill discounts by supplying the form id,
 * the sync time field and the name copy. Whatever the base does with the discount form, it stores
 * the last sync time in WordPressWaybillDiscountLastSyncedDateTime through SetSyncTimestamp and
 * reads it back through GetTimestamp.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// This class is the abstract of all the management of API result to convert Waybill to return exact object.
	/// </summary>
	public class WordPressWaybillDiscountService : WordPressEntityService<WordPressWaybillDiscount, JalneLixWordPressWaybillDiscount>, IWordPressWaybillDiscountService
	{
		public WordPressWaybillDiscountService(
			IWordPressApiService wordPressApiService,
			IWordPressApiAnalyzerService wordPressApiAnalyzerService,
			IJalneLixWordPressWaybillDiscountService jalneLixWordPressWaybillDiscountService,
			ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
			IWordPressUserPairService wordPressUserPairService
		)
		: base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressWaybillDiscountService, syncCacheTimeConfigDao, wordPressUserPairService)
		{
		}

		/// <summary>
		/// Returns false, switching off the base class's created-by check for this entity.
		/// </summary>
		protected override bool CheckCreatedBy => false;

		/// <summary>
		/// Only Name is copied onto the stored entity; userId is not used.
		/// </summary>
		protected override void SetExtraProperties(JalneLixWordPressWaybillDiscount jalneLixWordPressEntity, WordPressWaybillDiscount wordPressEntity, Guid userId)
		{
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

		/// <summary>
		/// Must write the same field GetTimestamp reads, or the stored sync time would not be the
		/// one read back.
		/// </summary>
		protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
		{
			syncCacheTimeConfig.WordPressWaybillDiscountLastSyncedDateTime = timestamp;
		}

		protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig) => syncCacheTimeConfig.WordPressWaybillDiscountLastSyncedDateTime;

		/// <summary>
		/// Selects the discount form by WaybillDiscountFormId from the WordPress config.
		/// </summary>
		protected override int GetFormId(WordPressConfig wordPressConfig) => wordPressConfig.WaybillDiscountFormId;

	}
}
