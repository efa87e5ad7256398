/*
 * Data-access type for Common.BinaryFile, with all of its behaviour coming from ObjectDao.
 */
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class BinaryFileDao : ObjectDao<Common.BinaryFile>, IBinaryFileDao
    {
    }
}
