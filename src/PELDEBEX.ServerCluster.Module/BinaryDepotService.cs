/*
 * Exposes the depot path and active depot id of the static FileDepotManager behind an injectable
 * interface.
 */
using System;
using PELDEBEX.ServerCluster.BinaryFile;

namespace PELDEBEX.ServerCluster.Module
{
    public class BinaryDepotService : IBinaryDepotService
    {
        public string GetDepotPath()
        {
            return FileDepotManager.GetDepotPath();
        }

        public Guid GetActiveDepotId()
        {
            return FileDepotManager.GetActiveDepotId();
        }
    }
}
