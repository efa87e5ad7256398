/*
 * Wraps an inner invoice-status service and forwards every read and write to it. After Save,
 * Update or Delete by id, it calls the message service so that users are notified. Exists, Load,
 * Get, LoadAll and GetObjectType pass straight through without any notification. The Changed event
 * fires only when a caller invokes ObjectChanged with its own sender and arguments.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceStatusServiceProxy defines an service with create, update, delete and load operations and any other
    /// operations related with services. This service is proxy for <c>InvoiceStatusService</c> and defines the
    /// access of one <c>InvoiceStatusService</c> instance.
    /// </summary>
    public class InvoiceStatusServiceProxy : IInvoiceStatusService
    {
        private readonly IInvoiceStatusService invoiceStatusService;
        private readonly IInvoiceStatusMessageService invoiceStatusMessageService;

        public InvoiceStatusServiceProxy(IInvoiceStatusService invoiceStatusService, IInvoiceStatusMessageService invoiceStatusMessageService)
        {
            this.invoiceStatusService = invoiceStatusService;
            this.invoiceStatusMessageService = invoiceStatusMessageService;
        }

        /// <summary>
        /// Does nothing, because the proxy holds no state beyond its two injected services.
        /// </summary>
        public void Initialize()
        {
        }

        public Type GetObjectType()
        {
            return invoiceStatusService.GetObjectType();
        }

        /// <summary>
        /// Nothing in this class subscribes to this event, so handlers run only when some caller
        /// invokes ObjectChanged.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed;

        public void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
        {
            Changed?.Invoke(sender, changedEventArgs);
        }

        public bool Exists(Guid id)
        {
            return invoiceStatusService.Exists(id);
        }

        public InvoiceStatus Load(Guid id)
        {
            return invoiceStatusService.Load(id);
        }

        public InvoiceStatus Get(Guid id)
        {
            return invoiceStatusService.Get(id);
        }

        public InvoiceStatus Save(InvoiceStatus invoiceStatus)
        {
            // The inner save runs first and its result is kept, so OnChanged is reached only after
            // the save returns; if the save throws, no notification is sent.
            var result = invoiceStatusService.Save(invoiceStatus);
            invoiceStatusMessageService.OnChanged();
            return result;
        }

        public InvoiceStatus Update(InvoiceStatus invoiceStatus)
        {
            var result = invoiceStatusService.Update(invoiceStatus);
            // Save, Update and Delete by id notify users; Delete by object passes through silently.
            invoiceStatusMessageService.OnChanged();
            return result;
        }

        public void Delete(Guid id)
        {
            invoiceStatusService.Delete(id);
            invoiceStatusMessageService.OnChanged();
        }

        /// <summary>
        /// Paging, sorting and filtering are left entirely to the inner service.
        /// </summary>
        public ListResponse<InvoiceStatus> LoadAll(PageSortFilter pageSortFilter)
        {
            return invoiceStatusService.LoadAll(pageSortFilter);
        }

        public void Delete(InvoiceStatus invoiceStatus)
        {
            invoiceStatusService.Delete(invoiceStatus);
        }
    }
}
