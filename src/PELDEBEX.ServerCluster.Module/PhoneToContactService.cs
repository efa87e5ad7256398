/*
 * Object service for phone-to-contact link records that adds one read: loading every link that
 * points at a given contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToContactService : ObjectService<PhoneToContact>, IPhoneToContactService
    {
        public PhoneToContactService(IPhoneToContactDao phoneToContactDao)
            : base(phoneToContactDao)
        {

        }

        /// <summary>
        /// Runs in a read-only transaction. ToList materialises the results, so a contact id with
        /// no links yields an empty list, never null.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<PhoneToContact> LoadAllWithContactId(Guid contactId)
        {
            return m_objectDao.GetQuery()
                .Where(e => e.ContactId == contactId)                
                .ToList();
        }
    }
}
