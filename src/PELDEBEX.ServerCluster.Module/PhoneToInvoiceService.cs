/*
 * Generic object service for phone-to-invoice link records with no members of its own; every
 * operation comes from the base, which receives the link data access object.
 */
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToInvoiceService : ObjectService<PhoneToInvoice>, IPhoneToInvoiceService
    {
        public PhoneToInvoiceService(IPhoneToInvoiceDao phoneToInvoiceDao)
            : base(phoneToInvoiceDao)
        {

        }        
    }
}
