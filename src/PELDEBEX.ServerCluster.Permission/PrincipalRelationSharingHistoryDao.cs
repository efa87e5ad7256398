/*
 * Gives PrincipalRelationSharingHistory records all their data access from ObjectHistoryDao,
 * closed over that type, and adds nothing of its own.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrincipalRelationSharingHistoryDao : ObjectHistoryDao<PrincipalRelationSharingHistory>, IPrincipalRelationSharingHistoryDao
    {
        public PrincipalRelationSharingHistoryDao() : base() 
        {
        }
    }
}
