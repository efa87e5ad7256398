/*
 * Presents invoices and estimates through one invoice service by sending each call to the invoice
 * or estimate service according to the document's type. Header loading merges both lists, and
 * lookup by id tries invoices before estimates. Update writes the document first, then creates or
 * updates each attached payment, and moves the returned ModifiedOn forward to the last payment's
 * timestamp when that is later.
 */
using Intuit.Ipp.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class InvoiceService : IInvoiceService, IEntityService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader>
    {
        // Create a logger instance
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private readonly IInvoicePaymentService _invoicePaymentService;
        private readonly IEstimateService _estimateService;
        private readonly IInvoiceBaseService _invoiceBaseService;

        /// <summary>
        /// The three services are the only state; each call is delegated to them and nothing is
        /// cached here.
        /// </summary>
        public InvoiceService(IInvoicePaymentService invoicePaymentService,  IInvoiceBaseService invoiceBaseService, IEstimateService estimateService)
        {
            _invoicePaymentService = invoicePaymentService;
            _invoiceBaseService = invoiceBaseService;
            _estimateService = estimateService;
        }

        public async Task<IList<QuickBooksInvoiceHeader>> LoadAllHeader(DateTime? modifiedAfter = null)
        {
            // Combine the invoice and estimate lists
            var invoices = await _invoiceBaseService.LoadAllHeader(modifiedAfter);
            var estimates = await _estimateService.LoadAllHeader(modifiedAfter);
            // The combined list holds invoice headers first, then estimate headers.
            var all = new List<QuickBooksInvoiceHeader>(invoices);
            all.AddRange(estimates);

            return all;
        }

        public Task<IList<QuickBooksInvoiceAgent>> LoadAll(DateTime? modifiedAfter = null)
        {
            throw new NotImplementedException();
        }

        public async Task<QuickBooksInvoiceAgent> Get(string id)
        {
            var basic = await _invoiceBaseService.Get(id);
            // An invoice match wins, so the estimate service is queried only when no invoice has
            // this id.
            if (basic != null) return basic;

            return await _estimateService.Get(id);
        }

        public Task<QBFC13Lib.IQBBase> GetQbBase(string id)
        {
            throw new NotImplementedException();
        }

        public async Task<QuickBooksInvoiceAgent> Save(QuickBooksInvoiceAgent entity)
        {
            QuickBooksInvoiceAgent retval = null;
            // A type that is neither Invoice nor Estimate matches no branch, so nothing is saved
            // and null is returned.
            if (entity.InvoiceType == InvoiceType.Invoice)
            {
                retval = await _invoiceBaseService.Save(entity);
            }
            else if (entity.InvoiceType == InvoiceType.Estimate)
            {
                retval = await _estimateService.Save(entity);
            }

            return retval;
        }

        public async Task<QuickBooksInvoiceAgent> Update(QuickBooksInvoiceAgent entity)
        {
            QuickBooksInvoiceAgent retval = null;

            if (entity.InvoiceType == InvoiceType.Invoice)
            {
                retval = await _invoiceBaseService.Update(entity);
            }
            else if (entity.InvoiceType == InvoiceType.Estimate)
            {
                retval = await _estimateService.Update(entity);
            }

            // If the document update yields null, no payment is written.
            if (retval == null)
            {
                return null;
            }

            QuickBooksPaymentAgent paymentInfo = null;
            foreach (var p in entity.Payments)
            {
                // A payment with a blank Id is treated as new and created; any other is updated.
                if (string.IsNullOrWhiteSpace(p.Id))
                {
                    paymentInfo = await _invoicePaymentService.Save(p);
                }
                else
                {
                    paymentInfo = await _invoicePaymentService.Update(p);
                }
            }

            // Each loop pass overwrites paymentInfo, so only the last payment's result is used;
            // with no payments it stays null and the timestamp is left unchanged.
            if (paymentInfo != null)
            {
                _logger.LogInformation($"Setting ModifiedOn to {paymentInfo.ModifiedOn:MM/dd/yyyy hh:mm:ss}");

                // For example, a document at 10:00 with a last payment at 10:05 becomes 10:05,
                // while a payment at 9:55 leaves 10:00.
                if (retval.ModifiedOn < paymentInfo.ModifiedOn) retval.ModifiedOn = paymentInfo.ModifiedOn;
            }
            _logger.LogInformation($"retval.ModifiedOn: {retval.ModifiedOn:MM/dd/yyyy hh:mm:ss}");

            return retval;
        }

        public async Task Delete(string id)
        {
            await Task.Run(() =>
            {
                //Do nothing here
            });
        }
    }
}
