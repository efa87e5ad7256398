/*
 * Declares the document DAO and history contracts as empty interfaces that fix their generic bases
 * to the document types.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IDocumentDao : IEntityDao<Document>
    {
    }

    public interface IDocumentHistoryDao : IObjectHistoryDao<DocumentHistory>
    {
    }

    public interface IDocumentHistoryService : IObjectHistoryService<DocumentHistory>
    {
    }
}
