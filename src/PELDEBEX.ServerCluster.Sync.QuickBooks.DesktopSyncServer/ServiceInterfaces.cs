/*
 * Each interface fixes IEntityService to one agent type and one header type. This lets the
 * container hand out a separate implementation per record kind, even where two interfaces have the
 * same type arguments.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    // The agent's services over the QuickBooks SDK, one per kind of record, as the controllers and
    // the other services call them.

    public interface ICustomerService : IEntityService<QuickBooksCommonCustomerAgent, QuickBooksCustomerHeader> { }

    public interface IContactService : IEntityService<QuickBooksCustomerAgent, QuickBooksContactHeader> { }

    public interface IJobService : IEntityService<QuickBooksJobAgent, QuickBooksJobtHeader> { }

    public interface IInvoiceService : IEntityService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader> { }

    /// <summary>
    /// IInvoiceBaseService and IEstimateService have the same type arguments as IInvoiceService, so
    /// only the interface type tells them apart.
    /// </summary>
    public interface IInvoiceBaseService : IEntityService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader> { }

    public interface IEstimateService : IEntityService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader> { }

    /// <summary>
    /// Service items and non-inventory items share the agent and header types, which lets
    /// InvoiceProductService append both header lists into one list.
    /// </summary>
    public interface IServiceItemService : IEntityService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader> { }

    public interface INonInventoryItemService : IEntityService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader> { }

    /// <summary>
    /// These kinds have no header type, so object stands in for it.
    /// </summary>
    public interface IAccountService : IEntityService<QuickBooksAccountAgent, object> { }

    public interface ISalesTaxCodeService : IEntityService<QuickBooksSaleTaxCodeAgent, object> { }

    public interface ITermsService : IEntityService<QuickBooksTerms, object> { }
}
