/*
 * Gives WordPress sync access to local payment methods by implementing the interface directly,
 * instead of through the generic base used for discounts. Get, Save, Update and Delete each
 * forward to the injected payment-method service and return its result.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoicePaymentMethodService :  IWordPressSyncJalneLixInvoicePaymentMethodService
{
    private readonly IInvoicePaymentMethodService _invoicePaymentMethodService;

    public WordPressSyncJalneLixInvoicePaymentMethodService(IInvoicePaymentMethodService invoicePaymentMethodService)
    {
        _invoicePaymentMethodService = invoicePaymentMethodService;
    }

    /// <summary>
    /// There is nothing to prepare, so the sync config is ignored.
    /// </summary>
    public void Initialize(SyncConfig syncConfig)
    {
    }

    public InvoicePaymentMethod Get(Guid id)
    {
        return _invoicePaymentMethodService.Get(id);
    }

    public InvoicePaymentMethod Save(InvoicePaymentMethod entity)
    {
        return _invoicePaymentMethodService.Save(entity);
    }

    public InvoicePaymentMethod Update(InvoicePaymentMethod entity)
    {
        return _invoicePaymentMethodService.Update(entity);
    }

    public void Delete(Guid id)
    {
        _invoicePaymentMethodService.Delete(id);
    }

    public IList<string> GetDistinction(InvoicePaymentMethod entity)
    {
        // Returns no distinguishing values for the entity, unlike the payment-method header
        // services, which return Name.
        return new List<string>();
    }
}
