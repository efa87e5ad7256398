/*
 * Reads WordPress-side ticket category sync headers through the injected JalneLix WordPress ticket
 * category service, either by an id list or by last sync time. Each header's only distinction
 * string is its Name.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategoryHeaderService : WordPressEntityHeaderService<WordPressTicketCategorySyncHeader>, IWordPressTicketCategoryHeaderService
    {
        private readonly IJalneLixWordPressTicketCategoryService _jalneLixWordPressTicketCategoryService;

        public WordPressTicketCategoryHeaderService(IJalneLixWordPressTicketCategoryService jalneLixWordPressTicketCategoryService)
        {
            _jalneLixWordPressTicketCategoryService = jalneLixWordPressTicketCategoryService;
        }

        public override IDictionary<long, WordPressTicketCategorySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTicketCategoryService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Returns a one-element list holding Name. Two headers named "Billing" and "Support"
        /// therefore yield different lists, while two with the same name yield equal ones.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTicketCategorySyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }

        /// <summary>
        /// Returns the headers that the category service selects for this lastSync, with no user
        /// filter applied.
        /// </summary>
        public override IDictionary<long, WordPressTicketCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTicketCategoryService.LoadAllHeader(lastSync);
        }
    }
}
