/*
 * Describes an indexed item: a string identifier plus three Guid references.
 */
using System;

namespace PELDEBEX.ServerCluster.Index
{
    public interface IIndexItem
    {
        string Id { get; }
        Guid BinaryFileId { get; }
        Guid CommentsId { get; }
        Guid DepotId { get;}     
    }
}
