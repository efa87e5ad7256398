/*
 * Turns the focused estimate into a new invoice: after a Yes/No confirmation it loads the full
 * estimate, builds an Invoice from its header fields, items and taxes, gives it a new number and
 * the default invoice status, and saves it. When the invoice setting asks for it, the source
 * estimate is then deleted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Panel
{
	public partial class CtrlInvoiceBaseBasePanel
	{
		#region Methods

		/// <summary>
		/// Returns without a message when no row is focused, when the row is already an invoice, or
		/// when the user answers No.
		/// </summary>
		private void ConvertToSalesOrder()
		{
			var listView = (InvoiceBaseListView)GetRow(m_grvMain.FocusedRowHandle);
			if (listView == null)
				return;
			if (listView.Type == InvoiceType.Invoice)
				return;
			if (PELDEBEXMessageBox.Show(LanguageService.GetString("ConvertConfirm"),
				Application.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return;
			}
			// The full record is loaded by Id and cast to Estimate, because the copy needs its
			// items and taxes.
			var estimateOrder = (Estimate)ServerProvider.Server.InvoiceBaseDB.Get(listView.Id);
			var invoice = ConvertToNewInvoice(estimateOrder);
			ServerProvider.Server.InvoiceBaseDB.Save(invoice);
			// Deletion comes only after the save, so a failed delete leaves both records; an
			// ApplicationException is shown, other exceptions propagate.
			if (InvoiceSettingConfig.InvoiceSetting.IsDeleteAfterConvert)
			{
				try
				{
					ServerProvider.Server.InvoiceBaseDB.Delete(listView.Id);
				}
				catch (System.ApplicationException ex)
				{
					PELDEBEXMessageBox.Show(ex.Message);
				}
			}
		}
		private InvoiceBase ConvertToNewInvoice(Estimate estimateOrder)
		{
			// Status, Taxes and Items are not copied here; they are rebuilt below.
			var invoice = new Invoice
			{
				FirstName = estimateOrder.FirstName,
				LastName = estimateOrder.LastName,
				EmailAddress = estimateOrder.EmailAddress,
				CompanyName = estimateOrder.CompanyName,
				Total = estimateOrder.Total,
				DueDate = estimateOrder.DueDate,
				BillingAddress = estimateOrder.BillingAddress,
				CompanyId = estimateOrder.CompanyId,
				ContactId = estimateOrder.ContactId,
				Currency = estimateOrder.Currency,
				DisplayCurrency = estimateOrder.DisplayCurrency,
				Date = estimateOrder.Date,
				DeliveryEndTime = estimateOrder.DeliveryEndTime,
				DeliveryStartTime = estimateOrder.DeliveryStartTime,
				Discount = estimateOrder.Discount,
				DisplayName = estimateOrder.DisplayName,
				MiddleName = estimateOrder.MiddleName,
				Prefix = estimateOrder.Prefix,
				PurchaseOrderNumber = estimateOrder.PurchaseOrderNumber,
				Shipping = estimateOrder.Shipping,
				ShippingAddress = estimateOrder.ShippingAddress,
				SubTotal = estimateOrder.SubTotal,
				Tax = estimateOrder.Tax,
				Term = estimateOrder.Term,
				Website = estimateOrder.Website
			};

			// The number is requested for the new object's own Type, not the estimate's.
			invoice.InvoiceNumber = ServerProvider.Server.InvoiceNumberDB.GetNewInvoiceNumber(invoice.Type);
			// Gives null when no default invoice status exists and throws when more than one
			// matches.
			var invoiceStatus = InvoiceGlobal.InvoiceStatuses.SingleOrDefault(m => m.Type == InvoiceType.Invoice && m.IsDefault);
			invoice.Status = invoiceStatus;
			invoice.Taxes = new System.Collections.Generic.List<InvoiceTax>();
			foreach (var taxEstimateTax in estimateOrder.Taxes)
			{
				// New tax entries are created holding only the Tax reference, so the invoice never
				// shares tax entries with the estimate.
				invoice.Taxes.Add(new InvoiceTax() { Tax = taxEstimateTax.Tax });
			}

			invoice.Items = new System.Collections.Generic.List<InvoiceItem>();
			foreach (var orderItem in estimateOrder.Items)
			{
				var invoiceItem = new InvoiceItem()
				{
					Description = orderItem.Description,
					ImageId = orderItem.ImageId,
					Name = orderItem.Name,
					Quantity = orderItem.Quantity,
					UnitPrice = orderItem.UnitPrice
				};
				// Item taxes are rebuilt the same way, per item.
				invoiceItem.Taxes = new System.Collections.Generic.List<InvoiceItemTax>();
				foreach (var itemTax in orderItem.Taxes)
				{
					invoiceItem.Taxes.Add(new InvoiceItemTax() { Tax = itemTax.Tax });
				}
				invoice.Items.Add(invoiceItem);
			}
			return invoice;
		}

		#endregion
	}
}
