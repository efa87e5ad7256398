/*
 * Supplies sync headers for WordPress invoice statuses by handing all loading to the JalneLix
 * WordPress invoice status service. Headers load either for a list of IDs or as those changed
 * since a last-sync time. GetDistinctions gives the values that tell one header from another.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceStatusHeaderService : IWordPressEntitySyncHeaderService<WordPressInvoiceStatusSyncHeader>
    {
    }

    public class WordPressInvoiceStatusHeaderService : WordPressEntityHeaderService<WordPressInvoiceStatusSyncHeader>, IWordPressInvoiceStatusHeaderService
    {
        private readonly IJalneLixWordPressInvoiceStatusService jalneLixWordPressInvoiceStatusService;

        public WordPressInvoiceStatusHeaderService(IJalneLixWordPressInvoiceStatusService jalneLixWordPressInvoiceStatusService)
        {
            this.jalneLixWordPressInvoiceStatusService = jalneLixWordPressInvoiceStatusService;
        }

        public override IDictionary<long, WordPressInvoiceStatusSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return jalneLixWordPressInvoiceStatusService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Returns a one-item list holding only Name, so two headers with the same name produce
        /// identical distinctions.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressInvoiceStatusSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }

        public override IDictionary<long, WordPressInvoiceStatusSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return jalneLixWordPressInvoiceStatusService.LoadAllHeader(lastSync);
        }
    }
}
