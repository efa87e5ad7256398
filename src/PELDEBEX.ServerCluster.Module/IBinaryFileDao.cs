/*
 * Saves and fetches Common.BinaryFile records by Guid; Save hands back a BinaryFile, so callers
 * should keep the returned instance rather than rely on the argument.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
     /// <summary>
     /// Interface IBinaryFileDao
     /// </summary>
    public interface IBinaryFileDao
    {    
        
        Common.BinaryFile Save(Common.BinaryFile binaryFile);

        Common.BinaryFile Get(Guid id);
    }
}
