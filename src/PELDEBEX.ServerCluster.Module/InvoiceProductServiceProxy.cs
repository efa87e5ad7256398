/*
 * Wraps an invoice product service and sends a change message after each write. Save, Update, the
 * batch Update and Delete call the wrapped service first and notify only once it returns, so a
 * thrown exception sends no message. Get, LoadAll, Exists and GetObjectType pass straight through
 * without notifying. Changed is raised only when a caller invokes ObjectChanged; nothing in this
 * class subscribes it to the wrapped service.
 */
using System;
using NHibernate;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceProductServiceProxy : IInvoiceProductService
    {
        private readonly IInvoiceProductService m_invoiceProductService;
        private readonly IInvoiceProductMessageService m_invoiceProductMessageService;

        public InvoiceProductServiceProxy(IInvoiceProductService invoiceProductService, IInvoiceProductMessageService invoiceProductMessageService)
        {
            m_invoiceProductService = invoiceProductService;
            m_invoiceProductMessageService = invoiceProductMessageService;
        }

        #region IService Members

        /// <summary>
        /// Does nothing, and the wrapped service is not initialized from here.
        /// </summary>
        public void Initialize()
        {
        }

        public Type GetObjectType()
        {
            return m_invoiceProductService.GetObjectType();
        }

        #endregion

        #region IObjectService Members

        public event EventHandler<ChangedEventArgs> Changed;

        public void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            if (this.Changed != null)
            {
                // Forwards the original sender rather than the proxy, so handlers see where the
                // change came from.
                this.Changed(sender, changedEventArgs);
            }
        }

        public bool Exists(Guid id)
        {
            return m_invoiceProductService.Exists(id);
        }

        #endregion

        #region IInvoiceProductService Members

        public ListResponse<InvoiceProduct> LoadAll(PageSortFilter pageSortFilter)
        {
            return m_invoiceProductService.LoadAll(pageSortFilter);
        }

        public PELDEBEX.ServerCluster.Object.UpdateBag<InvoiceProduct> Update(PELDEBEX.ServerCluster.Object.UpdateBag<InvoiceProduct> invoiceProducts)
        {
            PELDEBEX.ServerCluster.Object.UpdateBag<InvoiceProduct> m = m_invoiceProductService.Update(invoiceProducts);

            // One message goes out per batch, after all adds, updates and deletes, whatever the
            // list sizes, even when all three lists are empty.
            m_invoiceProductMessageService.OnChanged();

            return m;
        }        
        
        public InvoiceProduct Save(InvoiceProduct invoiceProduct)
        {
            InvoiceProduct invoiceProductSaved = m_invoiceProductService.Save(invoiceProduct);

            m_invoiceProductMessageService.OnChanged();

            return invoiceProductSaved;
        }

        public InvoiceProduct Update(InvoiceProduct invoiceProduct)
        {
            InvoiceProduct invoiceProductUpdated = m_invoiceProductService.Update(invoiceProduct);

            m_invoiceProductMessageService.OnChanged();

            return invoiceProductUpdated;
        }

        public void Delete(Guid id)
        {
            m_invoiceProductService.Delete(id);

            // The message is sent once the inner Delete returns, whatever that call did with the
            // id.
            m_invoiceProductMessageService.OnChanged();

        }

        public InvoiceProduct Get(Guid id)
        {
            return m_invoiceProductService.Get(id);
        }

        #endregion
    }
}
