using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Dynamic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Core.Property;
using PELDEBEX.ServerCluster.Object.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IBinaryFileService
    {
        
        /// <summary>
        /// The upload type travels with the path, and the result is a Guid that identifies the
        /// stored file.
        /// </summary>
        Guid DepotFile(BinaryFileUploadType type, string path);
    }
}
