/*
 * Supplies project headers from the JalneLix WordPress project service and distinguishes them by
 * TicketId alone. Both load requests, by change time or by id list, are passed straight through to
 * that service.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectHeaderService : WordPressEntityHeaderService<WordPressProjectSyncHeader>, IWordPressProjectHeaderService
    {
        private readonly IJalneLixWordPressProjectService _jalneLixWordPressProjectService;

        public WordPressProjectHeaderService(IJalneLixWordPressProjectService jalneLixWordPressProjectService)
        {
            _jalneLixWordPressProjectService=jalneLixWordPressProjectService;
        }

        public override System.Collections.Generic.IDictionary<long, WordPressProjectSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return _jalneLixWordPressProjectService.LoadAllHeader(lastSync);
        }

        public override System.Collections.Generic.IDictionary<long, WordPressProjectSyncHeader> LoadAllHeaders(System.Collections.Generic.IList<long> idList)
        {
            return _jalneLixWordPressProjectService.LoadAllHeader(idList);
        }

        public override System.Collections.Generic.IList<string> GetDistinctions(WordPressProjectSyncHeader entityHeader)
        {
            // The single-item list makes TicketId the only value used to tell two project headers
            // apart. A null TicketId is returned as a list holding one null entry.
            return new System.Collections.Generic.List<string>{ entityHeader.TicketId };
        }
    }
}
