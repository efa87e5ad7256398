/*
 * Reuses ObjectHistoryDao for PrivilegeHistory records, providing IPrivilegeHistoryDao without new
 * members or constructor logic.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{ 
    public class PrivilegeHistoryDao : ObjectHistoryDao<PrivilegeHistory>, IPrivilegeHistoryDao
    {
        public PrivilegeHistoryDao() : base() 
        {
        }
    }
}
