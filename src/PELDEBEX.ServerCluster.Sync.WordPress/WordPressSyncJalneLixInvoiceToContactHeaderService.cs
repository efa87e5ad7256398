/*
 * Supplies JalneLix link headers to the WordPress sync, loaded either by change time or by id
 * through the link header service. It also builds the key used to match each header with its
 * WordPress counterpart.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using Spring.Stereotype;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;


// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Supplies the JalneLix-side link headers and their matching keys.
	/// </summary>
	[Service]
	public class WordPressSyncJalneLixInvoiceToContactHeaderService
		: WordPressSyncJalneLixEntityHeaderService<InvoiceToContactSyncHeader>,
				IWordPressSyncJalneLixInvoiceToContactHeaderService
	{
		private readonly IInvoiceToContactSyncHeaderService _invoiceToContactSyncHeaderService;

		public WordPressSyncJalneLixInvoiceToContactHeaderService(IInvoiceToContactSyncHeaderService
			invoiceToContactSyncHeaderService)
		{
			_invoiceToContactSyncHeaderService = invoiceToContactSyncHeaderService;
		}

		public override IList<string> GetDistinctions(InvoiceToContactSyncHeader jalneLixSyncHeader)
		{
			// The key is the contact Guid, an underscore, then the invoice Guid;
			// WordPressInvoiceToContactHeaderService builds its key in this order after mapping
			// WordPress ids to Guids, and the two strings must be equal for a pair to match.
			var compositeId = $"{jalneLixSyncHeader.ContactId}_{jalneLixSyncHeader.InvoiceId}";
			return new List<string> {compositeId};
		}

		public override IDictionary<Guid, InvoiceToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
		{
			// Loads each link header changed since lastSync, straight from the link header
			// service.
			return _invoiceToContactSyncHeaderService.LoadAll(lastSync);
		}

		public override IDictionary<Guid, InvoiceToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
		{
			return _invoiceToContactSyncHeaderService.LoadAll(idList);
		}
	}
}
