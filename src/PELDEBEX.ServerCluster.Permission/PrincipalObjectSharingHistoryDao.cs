/*
 * Exposes the ObjectHistoryDao behaviour for PrincipalObjectSharingHistory records under
 * IPrincipalObjectSharingHistoryDao and adds no members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrincipalObjectSharingHistoryDao : ObjectHistoryDao<PrincipalObjectSharingHistory>, IPrincipalObjectSharingHistoryDao
    {
        public PrincipalObjectSharingHistoryDao() : base() 
        {
        }
    }
}
