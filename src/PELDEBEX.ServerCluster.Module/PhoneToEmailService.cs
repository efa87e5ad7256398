/*
 * Generic object service for phone-to-email link records with no members of its own; every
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
    public class PhoneToEmailService : ObjectService<PhoneToEmail>, IPhoneToEmailService
    {
        public PhoneToEmailService(IPhoneToEmailDao phoneToEmailDao)
            : base(phoneToEmailDao)
        {

        }
    }
}
