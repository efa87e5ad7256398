/*
 * Data access for ContactToCompanyDateRange, relying wholly on inherited ObjectDao members.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    public class ContactToCompanyDateRangeDao : ObjectDao<ContactToCompanyDateRange>, IContactToCompanyDateRangeDao
    {
        
    }
}
