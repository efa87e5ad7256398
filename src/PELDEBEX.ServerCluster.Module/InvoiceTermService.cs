/*
 * Invoice-term service that adds a usage check to the generic property-object service. A term
 * counts as used when any invoice base record refers to it.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceTermService : PropertyObjectService<InvoiceTerm>, IInvoiceTermService
    {
        private readonly IInvoiceBaseDao m_invoiceBaseDao;

        public InvoiceTermService(IInvoiceTermDao invoiceTermDao,
                                  IInvoiceBaseDao invoiceBaseDao)
            : base(invoiceTermDao)
        {
            m_invoiceBaseDao = invoiceBaseDao;
        }

        /// <summary>
        /// Guid.Empty returns false at once, with no query. Any other id runs an Any query over the
        /// invoice base DAO that matches on Term.Id, so the query stops at the first matching
        /// record.
        /// </summary>
        public override bool IsUsed(Guid id)
        {
            if (id == Guid.Empty)
                return false;

            return m_invoiceBaseDao.GetQuery().Any(invoiceBase => invoiceBase.Term.Id == id);
        }
    }
}
