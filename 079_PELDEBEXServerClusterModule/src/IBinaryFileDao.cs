using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Dynamic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Core.Property;

namespace PELDEBEX.ServerCluster.Module
{
     /// <summary>
     /// Interface IBinaryFileDao
     /// </summary>
    public interface IBinaryFileDao
    {    
        
        /// <summary>
        /// Returns a BinaryFile, so callers should use the returned instance rather than assume the
        /// argument was updated in place.
        /// </summary>
        BinaryFile Save(BinaryFile binaryFile);
    }
}
