/*
 * Stores invoice products with a running order index and applies batched add, update and delete
 * lists in one transaction. New items get their index in Save, which the batch path also uses.
 * Every change notification from the base service is followed by a BufferedEvent to any
 * subscriber.
 */
using System;
using System.Linq;
using NHibernate;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceProductService : ObjectService<InvoiceProduct>, IInvoiceProductService, IBufferedEventSource
    {
        public event EventHandler BufferedEvent;

        public InvoiceProductService(IInvoiceProductDao invoiceProductDao) : base(invoiceProductDao)
        {
        }

        [Spring.Transaction.Interceptor.Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public UpdateBag<InvoiceProduct> Update(UpdateBag<InvoiceProduct> invoiceProducts)
        {
            #region method impl

            // Adds go through the overriding Save, so each new item gets the next order index.
            foreach (InvoiceProduct invoiceProduct in invoiceProducts.AddList)
            {
                Save(invoiceProduct);
            }

            foreach (InvoiceProduct invoiceProduct in invoiceProducts.UpdateList)
            {
                m_objectDao.Update(invoiceProduct);
            }

            foreach (InvoiceProduct invoiceProduct in invoiceProducts.DeleteList)
            {
                m_objectDao.Delete(invoiceProduct);
            }

            // Returns the whole stored set, not just the touched items, so the caller gets the
            // current list after the batch.
            return new UpdateBag<InvoiceProduct>(m_objectDao.LoadAll());

            #endregion
        }

        public override InvoiceProduct Save(InvoiceProduct invoiceProduct)
        {
             // The cast to int? lets Max yield null on an empty table, which gives index 1. With a
             // current maximum of 4, the new item gets 5.
             invoiceProduct.OrderIndex = (m_objectDao.GetQuery().Max(c => (int?)c.OrderIndex) ?? 0) + 1;

            return base.Save(invoiceProduct);
        }

        protected override void OnChanged(ChangedEventArgs changedEventArgs)
        {
            // The base handling runs first, so BufferedEvent fires only after the base change
            // notification.
            base.OnChanged(changedEventArgs);

            if (BufferedEvent != null)
            {
                this.BufferedEvent(this, EventArgs.Empty);
            }
        }


    }
}
