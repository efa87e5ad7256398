/*
 * Declares a factory that returns an index service for a given result type.
 */
using System;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public interface IIndexServiceFactory
    {        
        IIndexService GetIndexDao(ResultType resultType);            
    }
}
