/*
 * Plugs invoice-to-contact link records into the generic WordPress entity service by filling in
 * its per-type hooks. These say which ids are copied onto the JalneLix tracking record, which sync
 * timestamp field is read and written, and which form id is used.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;


// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressInvoiceToContactService :
		WordPressEntityService<WordPressInvoiceToContact, JalneLixWordPressInvoiceToContact>, IWordPressInvoiceToContactService
	{
		public WordPressInvoiceToContactService(IWordPressApiService wordPressApiService,
			IWordPressApiAnalyzerService wordPressApiAnalyzerService,
			IJalneLixWordPressInvoiceToContactService jalneLixWordPressInvoiceToContactService,
			ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService,
			jalneLixWordPressInvoiceToContactService, syncCacheTimeConfigDao, wordPressUserPairService)
		{
		}

		/// <summary>
		/// Link records answer false to the base's created-by check.
		/// </summary>
		protected override bool CheckCreatedBy
		{
			get { return false; }
		}

		/// <summary>
		/// Only the two WordPress ids are copied onto the tracking record, so it keeps which
		/// WordPress invoice and contact the link joins.
		/// </summary>
		protected override void SetExtraProperties(JalneLixWordPressInvoiceToContact jalneLixWordPressEntity,
					WordPressInvoiceToContact wordPressEntity, Guid userId)
		{
			jalneLixWordPressEntity.InvoiceId = wordPressEntity.InvoiceId;
			jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
		}

		/// <summary>
		/// Writes the same field that GetTimestamp reads, so a value stored here is what
		/// GetTimestamp returns later; both must name the same field.
		/// </summary>
		protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
		{
			syncCacheTimeConfig.WordPressInvoiceToContactLastSyncedDateTime = timestamp;
		}

		protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
		{
			return syncCacheTimeConfig.WordPressInvoiceToContactLastSyncedDateTime;
		}

		/// <summary>
		/// Selects the link form from WordPressConfig rather than the invoice or contact forms.
		/// </summary>
		protected override int GetFormId(WordPressConfig wordPressConfig)
		{
			return wordPressConfig.InvoiceToContactFormId;
		}
	}
}
