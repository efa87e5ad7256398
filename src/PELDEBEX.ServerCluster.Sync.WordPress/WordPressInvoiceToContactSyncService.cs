using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using Spring.Stereotype;

// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Connects the link converter, the JalneLix and WordPress entity services and the header
	/// service into the generic sync run.
	/// </summary>
	[Service]
	public class WordPressInvoiceToContactSyncService :
					SyncService<long, InvoiceToContact, WordPressInvoiceToContact>,
					IWordPressInvoiceToContactSyncService
	{
		/// <summary>
		/// The parameter types must have registered implementations for the injector to build this
		/// service.
		/// </summary>
		public WordPressInvoiceToContactSyncService(IWordPressInvoiceToContactConvertService syncEntityConvertService,
			IWordPressSyncJalneLixInvoiceToContactService jalneLixEntityService,
			IWordPressInvoiceToContactService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) :
			base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
		{
		}
	}
}
