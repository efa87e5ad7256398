using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Util;
// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Thin adapter that gives the sync framework access to JalneLix link records. Every call is
	/// passed straight through.
	/// </summary>
	public class WordPressSyncJalneLixInvoiceToContactService :
		IWordPressSyncJalneLixInvoiceToContactService
	{
		private readonly IInvoiceToContactService _invoiceToContactService;

		/// <summary>
		/// This is called by the dependancy injector, and does not need called directly
		/// </summary>
		/// <param name="invoiceToContactService"></param>
		public WordPressSyncJalneLixInvoiceToContactService(IInvoiceToContactService invoiceToContactService)
		{
			_invoiceToContactService = invoiceToContactService;
		}

		/// <summary>
		/// Links need no setup for each sync, so this does nothing.
		/// </summary>
		public void Initialize(SyncConfig syncConfig)
		{
		}

		public InvoiceToContact Get(Guid id)
		{
			return _invoiceToContactService.Get(id);
		}

		public InvoiceToContact Save(InvoiceToContact jalneLixEntity)
		{
			return _invoiceToContactService.Save(jalneLixEntity);
		}

		public InvoiceToContact Update(InvoiceToContact jalneLixEntity)
		{
			return _invoiceToContactService.Update(jalneLixEntity);
		}

		public void Delete(Guid id)
		{
			_invoiceToContactService.Delete(id);
		}
	}
}
