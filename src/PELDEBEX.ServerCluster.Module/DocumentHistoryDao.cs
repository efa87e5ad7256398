/*
 * Document history storage, with all its behavior inherited from the generic ObjectHistoryDao
 * base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class DocumentHistoryDao : ObjectHistoryDao<DocumentHistory>, IDocumentHistoryDao
    {
    }
}
