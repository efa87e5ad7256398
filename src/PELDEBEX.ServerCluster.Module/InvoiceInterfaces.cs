/*
 * Declares the typed data access and service contracts for invoices, estimates and the records
 * attached to them. Each one is an empty interface that only closes a generic base over one record
 * type. A class can then ask for exactly one contract, as InvoiceProductService takes
 * IInvoiceProductDao and uses it as its object DAO. Most record kinds get a triple of object DAO,
 * history DAO and history service. Discounts, payment methods and terms also get a property object
 * service, and only InvoiceBase is built on the entity contracts. Every method a caller uses comes
 * from the generic bases.
 */
using NHibernate.Criterion;
using NHibernate;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Typed over InvoiceBase, the base that Invoice and Estimate derive from, rather than over
    /// either of those kinds.
    /// </summary>
    public interface IInvoiceBaseDao : IEntityDao<InvoiceBase>
    {
    }

    /// <summary>
    /// The generic base takes InvoiceBaseListView as its second type argument, next to the entity
    /// type itself.
    /// </summary>
    public interface IInvoiceBaseMessageService : IEntityMessageService<InvoiceBase, InvoiceBaseListView>
    {
    }

    /// <summary>
    /// InvoiceDiscount is one of three record kinds here that also have an IPropertyObjectService;
    /// the other two are payment methods and terms.
    /// </summary>
    public interface IInvoiceDiscountDao : IObjectDao<InvoiceDiscount>
    {
    }

    public interface IInvoiceDiscountHistoryDao : IObjectHistoryDao<InvoiceDiscountHistory>
    {
    }

    public interface IInvoiceDiscountHistoryService : IObjectHistoryService<InvoiceDiscountHistory>
    {
    }

    public interface IInvoiceDiscountService : IPropertyObjectService<InvoiceDiscount>
    {
    }

    public interface IInvoiceHistoryDao : IObjectHistoryDao<InvoiceHistory>
    {
    }

    /// <summary>
    /// Built on IEntityHistoryService rather than IObjectHistoryService, like the other InvoiceBase
    /// contracts that use the entity bases.
    /// </summary>
    public interface IInvoiceHistoryService : IEntityHistoryService<InvoiceHistory>
    {
    }

    public interface IInvoiceItemHistoryDao : IObjectHistoryDao<InvoiceItemHistory>
    {
    }

    public interface IInvoiceItemHistoryService : IObjectHistoryService<InvoiceItemHistory>
    {
    }

    public interface IInvoiceItemTaxDao : IObjectDao<InvoiceItemTax>
    {
    }

    public interface IInvoiceItemTaxHistoryDao : IObjectHistoryDao<InvoiceItemTaxHistory>
    {
    }

    public interface IInvoiceItemTaxHistoryService : IObjectHistoryService<InvoiceItemTaxHistory>
    {
    }

    public interface IInvoiceLayoutDao : IObjectDao<InvoiceLayout>
    {
    }

    public interface IInvoiceLayoutHistoryDao : IObjectHistoryDao<InvoiceLayoutHistory>
    {
    }

    public interface IInvoiceLayoutHistoryService : IObjectHistoryService<InvoiceLayoutHistory>
    {
    }

    /// <summary>
    /// Among these declarations InvoiceNumber gets only an object DAO, with no history or service
    /// contract.
    /// </summary>
    public interface IInvoiceNumberDao : IObjectDao<InvoiceNumber>
    {
    }

    public interface IInvoicePaymentDao : IObjectDao<InvoicePayment>
    {
    }

    public interface IInvoicePaymentHistoryDao : IObjectHistoryDao<InvoicePaymentHistory>
    {
    }

    public interface IInvoicePaymentHistoryService : IObjectHistoryService<InvoicePaymentHistory>
    {
    }

    public interface IInvoicePaymentMethodDao : IObjectDao<InvoicePaymentMethod>
    {
    }

    public interface IInvoicePaymentMethodHistoryDao : IObjectHistoryDao<InvoicePaymentMethodHistory>
    {
    }

    public interface IInvoicePaymentMethodHistoryService : IObjectHistoryService<InvoicePaymentMethodHistory>
    {
    }

    public interface IInvoicePaymentMethodService : IPropertyObjectService<InvoicePaymentMethod>
    {
    }

    /// <summary>
    /// This is the DAO that InvoiceProductService receives. Its GetQuery supplies the OrderIndex
    /// maximum in Save, and its LoadAll supplies the reloaded list that Update returns.
    /// </summary>
    public interface IInvoiceProductDao : IObjectDao<InvoiceProduct>
    {
    }

    public interface IInvoiceProductHistoryDao : IObjectHistoryDao<InvoiceProductHistory>
    {
    }

    public interface IInvoiceProductHistoryService : IObjectHistoryService<InvoiceProductHistory>
    {
    }

    public interface IInvoiceStatusDao : IObjectDao<InvoiceStatus>
    {
    }

    public interface IInvoiceStatusHistoryDao : IObjectHistoryDao<InvoiceStatusHistory>
    {
    }

    public interface IInvoiceStatusHistoryService : IObjectHistoryService<InvoiceStatusHistory>
    {
    }

    public interface IInvoiceTaxHistoryDao : IObjectHistoryDao<InvoiceTaxHistory>
    {
    }

    public interface IInvoiceTaxHistoryService : IObjectHistoryService<InvoiceTaxHistory>
    {
    }

    public interface IInvoiceTemplateDao : IObjectDao<InvoiceTemplate>
    {
    }

    public interface IInvoiceTemplateHistoryDao : IObjectHistoryDao<InvoiceTemplateHistory>
    {
    }

    public interface IInvoiceTemplateHistoryService : IObjectHistoryService<InvoiceTemplateHistory>
    {
    }

    public interface IInvoiceTermDao : IObjectDao<InvoiceTerm>
    {
    }

    public interface IInvoiceTermHistoryDao : IObjectHistoryDao<InvoiceTermHistory>
    {
    }

    public interface IInvoiceTermHistoryService : IObjectHistoryService<InvoiceTermHistory>
    {
    }

    /// <summary>
    /// The third property object service, after discounts and payment methods.
    /// </summary>
    public interface IInvoiceTermService : IPropertyObjectService<InvoiceTerm>
    {
    }

    /// <summary>
    /// From here the InvoiceTo* records for calendar, company, contact, document and email each get
    /// the same three contracts: object DAO, history DAO and history service.
    /// </summary>
    public interface IInvoiceToCalendarDao : IObjectDao<InvoiceToCalendar>
    {
    }

    public interface IInvoiceToCalendarHistoryDao : IObjectHistoryDao<InvoiceToCalendarHistory>
    {
    }

    public interface IInvoiceToCalendarHistoryService : IObjectHistoryService<InvoiceToCalendarHistory>
    {
    }

    public interface IInvoiceToCompanyDao : IObjectDao<InvoiceToCompany>
    {
    }

    public interface IInvoiceToCompanyHistoryDao : IObjectHistoryDao<InvoiceToCompanyHistory>
    {
    }

    public interface IInvoiceToCompanyHistoryService : IObjectHistoryService<InvoiceToCompanyHistory>
    {
    }

    public interface IInvoiceToContactDao : IObjectDao<InvoiceToContact>
    {
    }

    public interface IInvoiceToContactHistoryDao : IObjectHistoryDao<InvoiceToContactHistory>
    {
    }

    public interface IInvoiceToContactHistoryService : IObjectHistoryService<InvoiceToContactHistory>
    {
    }

    public interface IInvoiceToDocumentDao : IObjectDao<InvoiceToDocument>
    {
    }

    public interface IInvoiceToDocumentHistoryDao : IObjectHistoryDao<InvoiceToDocumentHistory>
    {
    }

    public interface IInvoiceToDocumentHistoryService : IObjectHistoryService<InvoiceToDocumentHistory>
    {
    }

    public interface IInvoiceToEmailDao : IObjectDao<InvoiceToEmail>
    {
    }

    public interface IInvoiceToEmailHistoryDao : IObjectHistoryDao<InvoiceToEmailHistory>
    {
    }

    public interface IInvoiceToEmailHistoryService : IObjectHistoryService<InvoiceToEmailHistory>
    {
    }

    /// <summary>
    /// JalneLixInvoice records follow the same three-contract pattern as the InvoiceTo* records.
    /// </summary>
    public interface IJalneLixInvoiceDao : IObjectDao<JalneLixInvoice>
    {
    }

    public interface IJalneLixInvoiceHistoryDao : IObjectHistoryDao<JalneLixInvoiceHistory>
    {
    }

    public interface IJalneLixInvoiceHistoryService : IObjectHistoryService<JalneLixInvoiceHistory>
    {
    }
}
