/*
 * Declares a contract that exposes index field metadata as a read-only map keyed by string.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Search;


namespace PELDEBEX.ServerCluster.Index
{
    public interface IIndexFieldService
    {
        IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos();
    }
}
