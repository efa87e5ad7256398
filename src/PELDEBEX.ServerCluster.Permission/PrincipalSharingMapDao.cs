/*
 * Binds ObjectDao to PrincipalSharingMap, so every operation of IPrincipalSharingMapDao must come
 * from that base class.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrincipalSharingMapDao : ObjectDao<PrincipalSharingMap>, IPrincipalSharingMapDao
    {
        public PrincipalSharingMapDao() : base() 
        {
        }
    }
}
