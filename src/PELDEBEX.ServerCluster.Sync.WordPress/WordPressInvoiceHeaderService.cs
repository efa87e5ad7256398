/*
 * Builds the WordPress-side sync headers for invoices and estimates from the JalneLix invoice
 * service. The date-based load also pulls in invoices whose payments changed since the last sync.
 * For those invoices it raises LastUpdate to the newest payment change, so a payment edit alone
 * makes its invoice count as changed. Distinctions join the invoice number and the converted
 * invoice type into the key used to match headers across sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceHeaderService : WordPressEntityHeaderService<WordPressInvoiceSyncHeader>, IWordPressInvoiceHeaderService
{
    private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly IJalneLixWordPressInvoiceService _jalneLixWordPressInvoiceService;
    private readonly IJalneLixWordPressInvoicePaymentService _jalneLixWordPressInvoicePaymentService;

    public WordPressInvoiceHeaderService(IJalneLixWordPressInvoiceService jalneLixWordPressInvoiceService, IJalneLixWordPressInvoicePaymentService jalneLixWordPressInvoicePaymentService)
    {
        _jalneLixWordPressInvoiceService = jalneLixWordPressInvoiceService;
        _jalneLixWordPressInvoicePaymentService = jalneLixWordPressInvoicePaymentService;
    }

    /// <summary>
    /// Maps the WordPress type onto the JalneLix type; any value other than Estimate or Invoice,
    /// such as None, throws.
    /// </summary>
    protected InvoiceType ConvertWordPressTypeToJalneLix(WordPressInvoiceType type)
    {
        switch (type)
        {
            case WordPressInvoiceType.Estimate:
                return InvoiceType.Estimate;
            case WordPressInvoiceType.Invoice:
                return InvoiceType.Invoice;
            default:
                throw new Exception("WordPress Invoice does not have an object type.");
        }
    }

    public override IDictionary<long, WordPressInvoiceSyncHeader> LoadAllHeaders(IList<long> idList)
    {
        return _jalneLixWordPressInvoiceService.LoadAllHeader(idList);
    }

    public override IList<string> GetDistinctions(WordPressInvoiceSyncHeader externalSyncHeader)
    {
        // Stays null when conversion fails, so the key loses its type part: invoice 1001 gives
        // "1001_" instead of "1001_Invoice".
        InvoiceType? externalInvoiceType = null;
        try
        {
            externalInvoiceType = ConvertWordPressTypeToJalneLix(externalSyncHeader.WordPressInvoiceType);
        }
        catch (Exception ex)
        {
            // The failure is only logged, so a header with an unknown type still yields a
            // distinction instead of stopping the sync.
            Logger.LogError(ex, $"External invoice type: {externalSyncHeader.WordPressInvoiceType}");
        }
            
        return new List<string>
        {
            $"{externalSyncHeader.InvoiceNumber}_{externalInvoiceType}"
        };
    }

    public override IDictionary<long, WordPressInvoiceSyncHeader> LoadAllHeaders(DateTime lastSync)
    {
        var headers = _jalneLixWordPressInvoiceService.LoadAllHeader(lastSync);
        var ids = _jalneLixWordPressInvoicePaymentService.GetInvoiceId(lastSync);
        var allInvoicePaymentList = ids.ToList();
        // Holds, for each invoice id and type pair, the latest ModifiedOn among that invoice's
        // changed payments.
        var invoicePaymentModifiedDictionary = new Dictionary<WordPressInvoiceIdentifer, DateTime>();
        foreach (var invoicePayment in allInvoicePaymentList)
        {
            var invoiceResourceIdentifier = new WordPressInvoiceIdentifer
            {
                Id = invoicePayment.InvoiceId,
                WordPressInvoiceType = invoicePayment.WordPressInvoiceType
            };

            // Keeps the maximum per invoice: payments on invoice 7 modified at 10:00 and then
            // 12:00 leave 12:00.
            if (invoicePaymentModifiedDictionary.TryGetValue(invoiceResourceIdentifier, out var invoiceResourceModifiedDate))
            {
                if (invoicePayment.ModifiedOn > invoiceResourceModifiedDate)
                {
                    invoicePaymentModifiedDictionary[invoiceResourceIdentifier] = invoicePayment.ModifiedOn;
                }
            }
            else
            {
                invoicePaymentModifiedDictionary[invoiceResourceIdentifier] = invoicePayment.ModifiedOn;
            }
        }

        // Loads the headers of the invoices that own changed payments, whether or not the invoices
        // themselves changed.
        var invoicePaymentHeaders = _jalneLixWordPressInvoiceService.LoadAllHeader(ids);

        foreach (var invoicePaymentHeader in invoicePaymentHeaders)
        {
            var invoiceResourceIdentifier = new WordPressInvoiceIdentifer
            {
                Id = invoicePaymentHeader.Value.Id,
                WordPressInvoiceType = invoicePaymentHeader.Value.WordPressInvoiceType
            };

            // LastUpdate only moves forward: a header updated at 09:00 with a payment changed at
            // 12:00 becomes 12:00, while a header updated at 13:00 keeps 13:00.
            if (invoicePaymentModifiedDictionary.TryGetValue(invoiceResourceIdentifier, out var invoicePaymentLastCreated) && DateTimeUtils.GreatThan((DateTime?)invoicePaymentLastCreated, (DateTime?)invoicePaymentHeader.Value.LastUpdate))
            {
                invoicePaymentHeader.Value.LastUpdate = invoicePaymentLastCreated;
            }

            // Adds or overwrites by key, so an invoice found by both loads appears once, carrying
            // the payment-adjusted header.
            headers[invoicePaymentHeader.Key] = invoicePaymentHeader.Value;
        }

        return headers;
    }
}
