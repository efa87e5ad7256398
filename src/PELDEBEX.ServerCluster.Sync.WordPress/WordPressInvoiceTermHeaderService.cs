/*
 * Supplies sync headers for WordPress invoice terms by handing all loading to the JalneLix
 * WordPress invoice term service. Headers load either for a list of IDs or as those changed since
 * a last-sync time. GetDistinctions gives the values that tell one header from another.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermHeaderService : IWordPressEntitySyncHeaderService<WordPressInvoiceTermSyncHeader>
    {
    }

    public class WordPressInvoiceTermHeaderService : WordPressEntityHeaderService<WordPressInvoiceTermSyncHeader>, IWordPressInvoiceTermHeaderService
    {
        private readonly IJalneLixWordPressInvoiceTermService jalneLixWordPressInvoiceTermService;

        public WordPressInvoiceTermHeaderService(IJalneLixWordPressInvoiceTermService jalneLixWordPressInvoiceTermService)
        {
            this.jalneLixWordPressInvoiceTermService = jalneLixWordPressInvoiceTermService;
        }

        public override IDictionary<long, WordPressInvoiceTermSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return jalneLixWordPressInvoiceTermService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Distinctions hold Name alone, so two terms with equal names give equal one-item lists.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressInvoiceTermSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }

        public override IDictionary<long, WordPressInvoiceTermSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return jalneLixWordPressInvoiceTermService.LoadAllHeader(lastSync);
        }
    }
}
