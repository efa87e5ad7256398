/*
 * A document history service that only passes its injected history DAO to the generic
 * ObjectHistoryService base, which supplies its behavior.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class DocumentHistoryService : ObjectHistoryService<DocumentHistory>, IDocumentHistoryService
    {
        public DocumentHistoryService(IDocumentHistoryDao documentHistoryDao) : base(documentHistoryDao)
        {

        }
    }
}
