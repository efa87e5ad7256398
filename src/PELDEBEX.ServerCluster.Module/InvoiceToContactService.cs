/*
 * Serves invoice-to-contact link records through the generic ObjectService base, built on the
 * injected DAO, and adds one read-only lookup of links by contact id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceToContactService : ObjectService<InvoiceToContact>, IInvoiceToContactService
    {
        public InvoiceToContactService(IInvoiceToContactDao invoiceToContactDao)
            : base(invoiceToContactDao)
        {

        }

        [Transaction(ReadOnly = true)]
        public IList<InvoiceToContact> LoadAllWithContactId(Guid contactId)
        {
            // The filter runs on the DAO's query, and a contact with no links yields an empty list
            // rather than null.
            return m_objectDao.GetQuery().Where(w => w.ContactId == contactId).ToList();
        }
    }
}
