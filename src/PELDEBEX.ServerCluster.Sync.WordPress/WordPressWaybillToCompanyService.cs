/*
 * Adapts the generic WordPress entity service to Waybill to Company links. It copies the link's
 * company and waybill IDs onto the stored JalneLix-side record, and keeps this relation's
 * last-sync time in its own field of the sync cache config. It also picks this relation's form ID
 * from the WordPress config and turns off the creator check on update.
 */
using System;

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The entity service for WordPress Waybill to Company synchronization.
	/// </summary>
	public class WordPressWaybillToCompanyService : WordPressEntityService<WordPressWaybillToCompany, JalneLixWordPressWaybillToCompany>, IWordPressWaybillToCompanyService
	{
		/// <inheritdoc />
		public WordPressWaybillToCompanyService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressWaybillToCompanyService jalneLixWordPressWaybillToCompanyService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService)
			: base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressWaybillToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
		{
		}

		/// <summary>
		/// Gets a value indicating whether to check for creators when updating an entity.
		/// </summary>
		protected override bool CheckCreatedBy => false;

		/// <inheritdoc />
		protected override void SetExtraProperties(JalneLixWordPressWaybillToCompany jalneLixWordPressEntity, WordPressWaybillToCompany wordPressEntity, Guid userId)
		{
			// Both IDs are copied unchanged, so this record keeps the WordPress-side IDs that the
			// convert service put on the entity.
			jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
			jalneLixWordPressEntity.WaybillId = wordPressEntity.WaybillId;
		}

		/// <inheritdoc />
		protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
		{
			// The setter and the getter below must use the same field, so that each sync resumes
			// from the time stored for this relation alone.
			syncCacheTimeConfig.WordPressWaybillToCompanyLastSyncedDateTime = timestamp;
		}

		/// <inheritdoc />
		protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
		{
			return syncCacheTimeConfig.WordPressWaybillToCompanyLastSyncedDateTime;
		}

		/// <inheritdoc />
		protected override int GetFormId(WordPressConfig wordPressConfig)
		{
			// Selects which configured WordPress form this relation's records belong to.
			return wordPressConfig.WaybillToCompanyFormId;
		}
	}
}
