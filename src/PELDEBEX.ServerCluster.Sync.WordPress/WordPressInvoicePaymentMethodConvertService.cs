/*
 * Copies payment-method fields between the local record and its WordPress counterpart, in both
 * directions. Each direction fills the target that is passed in, or creates a fresh one when none
 * is given. It then stamps the target with the current UTC time from the injected clock. The two
 * overrides are what the generic sync calls; both ignore the sync config and forward to the typed
 * methods.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodConvertService : SyncEntityConvertService<long, InvoicePaymentMethod, WordPressInvoicePaymentMethod>, IWordPressInvoicePaymentMethodConvertService
{
    private readonly IDateTime _dateTime;

    public WordPressInvoicePaymentMethodConvertService(IDateTime dateTime)
    {
        _dateTime = dateTime;
    }

    public WordPressInvoicePaymentMethod ConvertInvoicePaymentMethodToWordPressInvoicePaymentMethod(InvoicePaymentMethod invoicePaymentMethod, WordPressInvoicePaymentMethod wordPressInvoicePaymentMethod = null)
    {
        // A null source throws instead of producing an empty target.
        if (invoicePaymentMethod == null)
            throw new ApplicationException("invoicePaymentMethod is null");
        if (wordPressInvoicePaymentMethod == null)
        {
            // A new WordPress record starts Active. An existing one keeps its Status, because
            // Status is never copied from the local side.
            wordPressInvoicePaymentMethod = new WordPressInvoicePaymentMethod { Status = WordPressStatus.Active };
        }

        wordPressInvoicePaymentMethod.Name = invoicePaymentMethod.Name;
        wordPressInvoicePaymentMethod.IsDefault = invoicePaymentMethod.IsDefault;
        wordPressInvoicePaymentMethod.OrderIndex = invoicePaymentMethod.OrderIndex;
        // The timestamp is the time of conversion, not a value taken from the source.
        wordPressInvoicePaymentMethod.Timestamp = _dateTime.UtcNow;
        return wordPressInvoicePaymentMethod;
    }

    public InvoicePaymentMethod ConvertWordPressToJalneLix(WordPressInvoicePaymentMethod wordPressInvoicePaymentMethod, InvoicePaymentMethod invoicePaymentMethod = null)
    {
        if (wordPressInvoicePaymentMethod == null)
            throw new ApplicationException("wordPressInvoicePaymentMethod is null");
        if (invoicePaymentMethod == null)
        {
            // A new local record gets its removal state from the Status check below.
            invoicePaymentMethod = new InvoicePaymentMethod();
        }

        invoicePaymentMethod.Name = wordPressInvoicePaymentMethod.Name;
        invoicePaymentMethod.IsDefault = wordPressInvoicePaymentMethod.IsDefault;
        invoicePaymentMethod.OrderIndex = wordPressInvoicePaymentMethod.OrderIndex;
        // Trash sets IsRemoved to true and every other status sets it to false. So a record that
        // leaves Trash is no longer flagged as removed after the next conversion.
        invoicePaymentMethod.IsRemoved = wordPressInvoicePaymentMethod.Status == WordPressStatus.Trash;
        invoicePaymentMethod.Timestamp = _dateTime.UtcNow;
        return invoicePaymentMethod;
    }

    public override InvoicePaymentMethod ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoicePaymentMethod externalEntity, InvoicePaymentMethod jalneLixEntity = null)
    {
        return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
    }

    public override WordPressInvoicePaymentMethod ConvertJalneLixToExternal(SyncConfig syncConfig, InvoicePaymentMethod jalneLixEntity, WordPressInvoicePaymentMethod externalEntity = null)
    {
        return ConvertInvoicePaymentMethodToWordPressInvoicePaymentMethod(jalneLixEntity, externalEntity);
    }
}
