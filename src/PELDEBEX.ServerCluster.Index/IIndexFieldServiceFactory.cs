/*
 * Declares a factory that picks an index field service for a given result type.
 */
using System;
using PELDEBEX.ServerCluster.Search;


namespace PELDEBEX.ServerCluster.Index
{
    public interface IIndexFieldServiceFactory
    {
        IIndexFieldService GetIndexFieldService(ResultType resultType);            
    }    
}
