/*
 * Data access for ContactToCompanyDateRangeHistory, relying wholly on inherited ObjectHistoryDao
 * members.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    public class ContactToCompanyDateRangeHistoryDao : ObjectHistoryDao<ContactToCompanyDateRangeHistory>, IContactToCompanyDateRangeHistoryDao
    {
        
    }
}
