/*
 * Gives callers the depot's path as a string and the active depot's id as a Guid, neither taking
 * arguments.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IBinaryDepotService
    {
        
        string GetDepotPath();
        
        Guid GetActiveDepotId();
        
        
    }
}
