/*
 * Privilege access is wholly inherited from ObjectDao, and this class only fixes the entity type
 * and interface.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrivilegeDao : ObjectDao<Privilege>, IPrivilegeDao
    {
        public PrivilegeDao() : base() 
        {
        }
    }
}
