using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IBinaryFileService
    {
        
        /// <summary>
        /// The upload type travels with the path, and the result is a Guid that identifies the
        /// stored file.
        /// </summary>
        Guid DepotFile(BinaryFileUploadType type, string path);

        /// <summary>The stored file's content; null for no stored file of that id.</summary>
        byte[] Read(Guid binaryFileId);
    }
}
