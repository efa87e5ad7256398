/*
 * Document persistence comes entirely from the generic EntityDao base, and this class adds no
 * members.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class DocumentDao : EntityDao<Document>, IDocumentDao
    {
    }
}
