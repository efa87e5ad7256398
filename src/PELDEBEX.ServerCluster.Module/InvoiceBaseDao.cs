/*
 * Saves changes to an invoice, combining the collections stored on the loaded invoice with those
 * of the incoming one before the generic update runs.
 */
using System;
using System.Linq;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module{
    /// <summary> Data access class of Invoice Entity. </summary>
    public class InvoiceBaseDao : EntityDao<InvoiceBase>, IInvoiceBaseDao
    {
        public override InvoiceBase Update(InvoiceBase obj)
        {
            if (obj == null) throw new ArgumentNullException("Invoice");
            if (obj.Id == Guid.Empty) throw new ArgumentOutOfRangeException("Invoice", "MissingInvoiceId");

            var currentObj = Load(obj.Id);

            if (obj != currentObj)
            {
                // The loaded instance is evicted so that the session does not track a second
                // object with the same id when obj is passed to base.Update.
                Session.Evict(currentObj);
                foreach (var invoiceItem in obj.Items) //was there a previous invoice item that had taxes?
                {
                    // This gives null for an item with no stored match, and that item keeps its
                    // taxes. It throws if two stored items share the id.
                    var lastInvoiceItem = currentObj.Items.SingleOrDefault(a => a.Id == invoiceItem.Id);

                    if (lastInvoiceItem != null)
                    {
                        invoiceItem.Taxes = MergeList(invoiceItem.Taxes, lastInvoiceItem.Taxes);
                    }
                }
                
                // Item taxes are merged first because the loop above finds items in
                // currentObj.Items by id.
                obj.Taxes = MergeList(obj.Taxes, currentObj.Taxes);
                obj.Items = MergeList(obj.Items, currentObj.Items);
                obj.Payments = MergeList(obj.Payments, currentObj.Payments);
            }
            return base.Update(obj);
        }

       
    }
}
