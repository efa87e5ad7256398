/*
 * Declares a document-specific index type that adds no members to Index.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class DocumentIndex : Index
    {
    }
}
