/*
 * Supplies contact sync headers to the generic WordPress header service. Both LoadAllHeaders
 * overloads pass straight through to the contact service, one by a list of ids and one by a last
 * sync time. GetDistinctions builds one key per email address, scoped to the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactHeaderService : WordPressEntityHeaderService<WordPressContactSyncHeader>, IWordPressContactHeaderService
    {
        private readonly IJalneLixWordPressContactService _jalneLixWordPressContactService;

        public WordPressContactHeaderService(IJalneLixWordPressContactService jalneLixWordPressContactService)
        {
            _jalneLixWordPressContactService = jalneLixWordPressContactService;
        }

        public override IDictionary<long, WordPressContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressContactService.LoadAllHeader(idList);
        }

        public override IList<string> GetDistinctions(WordPressContactSyncHeader externalSyncHeader)
        {
            // Example: owner O with emails e1 and e2 gives "O-e1" and "O-e2"; a header with no
            // email addresses gives an empty list.
            return externalSyncHeader.EmailAddresses.Select(e => String.Format("{0}-{1}", externalSyncHeader.OwnerId, e)).ToList();
        }

        public override IDictionary<long, WordPressContactSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressContactService.LoadAllHeader(lastSync);
        }
    }
}
