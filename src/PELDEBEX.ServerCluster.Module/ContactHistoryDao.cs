/*
 * History storage for ContactHistory, all of it inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    public class ContactHistoryDao : ObjectHistoryDao<ContactHistory>, IContactHistoryDao
    {
        
    }
}
