using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;

// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Builds the WordPress-side sync headers for links, and the keys used to match them against
	/// JalneLix headers.
	/// </summary>
	public class
		WordPressInvoiceToContactHeaderService : WordPressEntityHeaderService<WordPressInvoiceToContactSyncHeader>,
		IWordPressInvoiceToContactHeaderService
	{
		private readonly IJalneLixWordPressInvoiceToContactService _jalneLixWordPressInvoiceToContactService;
		private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
		private readonly IWordPressInvoiceHeaderPairRepositoryService _wordPressInvoiceHeaderPairRepositoryService;

		public WordPressInvoiceToContactHeaderService(IJalneLixWordPressInvoiceToContactService jalneLixWordPressInvoiceToContactService,
			IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService,
			IWordPressInvoiceHeaderPairRepositoryService wordPressInvoiceHeaderPairRepositoryService)
		{
			_jalneLixWordPressInvoiceToContactService = jalneLixWordPressInvoiceToContactService;
			_wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
			_wordPressInvoiceHeaderPairRepositoryService = wordPressInvoiceHeaderPairRepositoryService;
		}

		public override IDictionary<long, WordPressInvoiceToContactSyncHeader>
			LoadAllHeaders(IList<long> idList)
		{
			return _jalneLixWordPressInvoiceToContactService.LoadAllHeader(idList);
		}

		/// <summary>
		/// The WordPress ids are first turned into JalneLix Guids, so that this key is in the same
		/// form as the JalneLix-side key. Contact comes first and invoice second, for example
		/// "{contactGuid}_{invoiceGuid}". Changing the order on only one side stops all matching.
		/// </summary>
		public override IList<string> GetDistinctions(WordPressInvoiceToContactSyncHeader externalSyncHeader)
		{
			var jalneLixContactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ContactId);
			var jalneLixInvoiceId = _wordPressInvoiceHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.InvoiceId);
			// If an id has no pairing, its Guid.Empty value becomes part of the key.
			var compositeId = $"{jalneLixContactId}_{jalneLixInvoiceId}";

			return new List<string> {compositeId};
		}

		/// <summary>
		/// Returns the headers changed since lastSync, keyed by WordPress id.
		/// </summary>
		public override IDictionary<long, WordPressInvoiceToContactSyncHeader>
			LoadAllHeaders(DateTime lastSync)
		{
			return _jalneLixWordPressInvoiceToContactService.LoadAllHeader(lastSync);
		}
	}
}
