/*
 * Inherits all behaviour from ObjectHistoryService and hands the injected IContactHistoryDao to
 * the base class.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    public class ContactHistoryService : ObjectHistoryService<ContactHistory>, IContactHistoryService
    {
        public ContactHistoryService(IContactHistoryDao contactHistoryDao) : base(contactHistoryDao)
        {
        }
    }
}
