/*
 * Serves PrincipalSharingMapHistory through ObjectHistoryDao unchanged, and its parameterless
 * constructor only runs the base constructor.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrincipalSharingMapHistoryDao : ObjectHistoryDao<PrincipalSharingMapHistory>, IPrincipalSharingMapHistoryDao
    {
        public PrincipalSharingMapHistoryDao() : base() 
        {
        }
    }
}
