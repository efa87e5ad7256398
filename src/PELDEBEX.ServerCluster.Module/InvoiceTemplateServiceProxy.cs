/*
 * Wraps an invoice-template service. Reads (Exists, Load, Get, LoadAll, GetObjectType) pass
 * straight through to it. Save, Update and Delete by id forward to the wrapped service first and
 * then call OnChanged on the message service. The Changed event keeps its own handler list, and
 * that list is raised only when a caller invokes ObjectChanged; nothing in this class calls
 * ObjectChanged itself.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceTemplateServiceProxy : IInvoiceTemplateService
    {
        private readonly IInvoiceTemplateService m_invoiceTemplateService;

        private readonly IInvoiceTemplateMessageService m_invoiceTemplateMessageService;

        /// <summary>
        /// Holds the handlers added and removed through Changed. It is null until the first handler
        /// is added, which is why ObjectChanged uses a null-conditional invoke.
        /// </summary>
        private EventHandler<ChangedEventArgs> m_changed;

		public InvoiceTemplateServiceProxy(
			IInvoiceTemplateService invoiceTemplateService,
			IInvoiceTemplateMessageService invoiceTemplateMessageService)
		{
			m_invoiceTemplateService = invoiceTemplateService;
            m_invoiceTemplateMessageService = invoiceTemplateMessageService;
		}

		/// <summary>
		/// Has an empty body: the proxy needs no setup beyond the two services passed to the
		/// constructor.
		/// </summary>
		public void Initialize()
		{
		}

		public Type GetObjectType()
		{
			return (m_invoiceTemplateService).GetObjectType();
		}

		public event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				m_changed += value;
			}
			remove
			{
				m_changed -= value;
			}
		}

		public void ObjectChanged(object sender, ChangedEventArgs changedEventArgs)
		{
			// Passes the original sender and arguments on unchanged, so handlers see the event's
			// true source rather than this proxy.
			m_changed?.Invoke(sender, changedEventArgs);
		}

		public bool Exists(Guid id)
		{
			return (m_invoiceTemplateService).Exists(id);
		}

		public ListResponse<InvoiceTemplate> LoadAll(PageSortFilter pageSortFilter)
		{
			return m_invoiceTemplateService.LoadAll(pageSortFilter);
		}


		public InvoiceTemplate Save(InvoiceTemplate invoiceTemplate)
		{
            
			// If Save throws, OnChanged is skipped and no notice goes out. If it succeeds, the
			// wrapped service's result is held and returned only after the notice is sent.
			var serviceResult = m_invoiceTemplateService.Save(invoiceTemplate);
			m_invoiceTemplateMessageService.OnChanged();
			return serviceResult;
		}


		public InvoiceTemplate Load(Guid id)
		{
            
			return m_invoiceTemplateService.Load(id);
		}


		public InvoiceTemplate Get(Guid id)
		{
			return m_invoiceTemplateService.Get(id);
		}


		public InvoiceTemplate Update(InvoiceTemplate invoiceTemplate)
		{
            
            // The notice is sent only after Update returns, so a failed update throws before any
            // change is announced; Save and Delete by id send one too.
            var serviceResult = m_invoiceTemplateService.Update(invoiceTemplate);
			m_invoiceTemplateMessageService.OnChanged();
			return serviceResult;
		}

		public void Delete(InvoiceTemplate invoiceTemplate)
		{
			m_invoiceTemplateService.Delete(invoiceTemplate);
		}

		public void Delete(Guid id)
		{
			// The change notice follows the delete, so it fires only if the delete returns without
			// throwing.
			m_invoiceTemplateService.Delete(id);
			m_invoiceTemplateMessageService.OnChanged();
		}
	}
}
