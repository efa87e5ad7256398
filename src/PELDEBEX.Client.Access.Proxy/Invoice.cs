/*
 * Sets up the client's access to invoices and estimates, their numbers, products, issuing company
 * and property lists, exposed as ClientImpl properties that Invoices fills from one
 * ServerConnection. Invoices and products reuse the ObjectDB and EntityDB REST calls for reads,
 * but their saves (and invoice updates) are overridden to go through server services. Numbers and
 * the issuing company go only through services, with one InvoiceServices object serving both
 * interfaces. Status, term, template, discount and payment-method lists use plain controller
 * access, while currencies and taxes use ServiceObjectDB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>Invoices and estimates (the invoice screens of PELDEBEX.Client.Panel): the entity calls, and a save that keeps the kind of document.</summary>
    public interface IInvoiceBaseDB : IEntityDB<InvoiceBase, InvoiceBaseListView>
    {
        InvoiceBase Save(InvoiceBase invoiceBase);

        void Delete(Guid id);
    }

    public interface IInvoiceNumberDB
    {
        /// <summary>The next number of the kind of document: the kept number of the kind, counted on by one.</summary>
        string GetNewInvoiceNumber(InvoiceType type);
    }

    public interface IInvoiceProductDB : IObjectDB<InvoiceProduct>
    {
        InvoiceProduct Save(InvoiceProduct product);
    }

    public interface IInvoiceCompanyDB
    {
        /// <summary>The company that issues the invoices.</summary>
        InvoiceCompany Get();
    }

    public partial interface IClientImpl
    {
        IInvoiceBaseDB InvoiceBaseDB { get; }
        IInvoiceNumberDB InvoiceNumberDB { get; }
        IInvoiceProductDB InvoiceProductDB { get; }
        IInvoiceCompanyDB InvoiceCompanyDB { get; }
        IObjectDB<InvoiceStatus> InvoiceStatusDB { get; }
        IObjectDB<InvoiceTerm> InvoiceTermDB { get; }
        IObjectDB<InvoiceTemplate> InvoiceTemplateDB { get; }
        IObjectDB<InvoiceDiscount> InvoiceDiscountDB { get; }
        IObjectDB<InvoicePaymentMethod> InvoicePaymentMethodDB { get; }
        IObjectDB<Currency> CurrencyDB { get; }
        IObjectDB<Tax> TaxDB { get; }
    }

    public partial class ClientImpl
    {
        public IInvoiceBaseDB InvoiceBaseDB { get; private set; }
        public IInvoiceNumberDB InvoiceNumberDB { get; private set; }
        public IInvoiceProductDB InvoiceProductDB { get; private set; }
        public IInvoiceCompanyDB InvoiceCompanyDB { get; private set; }
        public IObjectDB<InvoiceStatus> InvoiceStatusDB { get; private set; }
        public IObjectDB<InvoiceTerm> InvoiceTermDB { get; private set; }
        public IObjectDB<InvoiceTemplate> InvoiceTemplateDB { get; private set; }
        public IObjectDB<InvoiceDiscount> InvoiceDiscountDB { get; private set; }
        public IObjectDB<InvoicePaymentMethod> InvoicePaymentMethodDB { get; private set; }
        public IObjectDB<Currency> CurrencyDB { get; private set; }
        public IObjectDB<Tax> TaxDB { get; private set; }

        /// <summary>
        /// Invoices through api/Invoice, which posts and puts invoices only: both kinds are saved and updated through
        /// the server's IInvoiceBaseService. The property lists through their controllers; currencies and taxes,
        /// which have none, and the invoice company and numbers through their services.
        /// </summary>
        private void Invoices(ServerConnection connection)
        {
            InvoiceBaseDB = new InvoiceBaseObjectDB(connection);
            // One instance answers both the number and the company interface, since both only
            // invoke services on the same connection.
            var numbers = new InvoiceServices(connection);
            InvoiceNumberDB = numbers;
            InvoiceCompanyDB = numbers;
            InvoiceProductDB = new InvoiceProductObjectDB(connection);
            // Each name N gives controller api/N and, for calls the controller lacks, service
            // INService; for example "InvoiceStatus" gives api/InvoiceStatus and
            // IInvoiceStatusService.
            InvoiceStatusDB = new ObjectDB<InvoiceStatus>(connection, "InvoiceStatus");
            InvoiceTermDB = new ObjectDB<InvoiceTerm>(connection, "InvoiceTerm");
            InvoiceTemplateDB = new ObjectDB<InvoiceTemplate>(connection, "InvoiceTemplate");
            InvoiceDiscountDB = new ObjectDB<InvoiceDiscount>(connection, "InvoiceDiscount");
            InvoicePaymentMethodDB = new ObjectDB<InvoicePaymentMethod>(connection, "InvoicePaymentMethod");
            // ServiceObjectDB sends even Get and LoadAll to ICurrencyService and ITaxService
            // instead of a controller.
            CurrencyDB = new ServiceObjectDB<Currency>(connection, "Currency");
            TaxDB = new ServiceObjectDB<Tax>(connection, "Tax");
        }

        private sealed class InvoiceBaseObjectDB : EntityDB<InvoiceBase, InvoiceBaseListView>, IInvoiceBaseDB
        {
            /// <summary>
            /// Reads and deletes use controller api/Invoice; the explicit service name replaces the
            /// default, which would be IInvoiceService.
            /// </summary>
            public InvoiceBaseObjectDB(ServerConnection connection) : base(connection, "Invoice", "IInvoiceBaseService") { }

            /// <summary>
            /// Exposes the protected Save directly, so this path skips SaveOrUpdate's id lookup and
            /// its Saved hook, and no NewItem_Updated event reaches the list panels.
            /// </summary>
            InvoiceBase IInvoiceBaseDB.Save(InvoiceBase invoiceBase) => Save(invoiceBase);

            /// <summary>
            /// New invoices and estimates alike are posted to IInvoiceBaseService's Save, and its
            /// answer is returned as the stored record.
            /// </summary>
            protected override InvoiceBase Save(InvoiceBase invoiceBase) => Connection.Invoke<InvoiceBase>(Service, "Save", invoiceBase);

            /// <summary>
            /// Updates also go to the service rather than a PUT on the controller.
            /// </summary>
            public override InvoiceBase Update(InvoiceBase invoiceBase) => Connection.Invoke<InvoiceBase>(Service, "Update", invoiceBase);

            /// <summary>
            /// Sends a REST DELETE to api/Invoice/{id}; unlike the inherited Delete of list rows,
            /// it raises no NewItem_Deleted event, so open list panels are not told.
            /// </summary>
            public void Delete(Guid id) => Connection.Send<object>(HttpMethod.Delete, $"{Controller}/{id}");
        }

        private sealed class InvoiceProductObjectDB : ObjectDB<InvoiceProduct>, IInvoiceProductDB
        {
            public InvoiceProductObjectDB(ServerConnection connection) : base(connection, "InvoiceProduct") { }

            /// <summary>
            /// As with invoices, this direct Save bypasses SaveOrUpdate and its Saved hook; updates
            /// stay a PUT to api/InvoiceProduct/{id}.
            /// </summary>
            InvoiceProduct IInvoiceProductDB.Save(InvoiceProduct product) => Save(product);

            /// <summary>api/InvoiceProduct only lists: a new product is saved through IInvoiceProductService.</summary>
            protected override InvoiceProduct Save(InvoiceProduct product) => Connection.Invoke<InvoiceProduct>(Service, "Save", product);
        }

        private sealed class InvoiceServices : IInvoiceNumberDB, IInvoiceCompanyDB
        {
            private readonly ServerConnection connection;

            public InvoiceServices(ServerConnection connection) { this.connection = connection; }

            public InvoiceCompany Get() => connection.Invoke<InvoiceCompany>("IInvoiceCompanyService", "Get");

            public string GetNewInvoiceNumber(InvoiceType type)
            {
                // Reads the stored counters with a default PageSortFilter and takes the first
                // whose Type matches, so each kind of document keeps its own counter.
                var number = connection.Invoke<ListResponse<InvoiceNumber>>("IInvoiceNumberService", "LoadAll", new PageSortFilter())
                    .Data.FirstOrDefault(n => n.Type == type);
                if (number == null)
                {
                    // With no counter yet for this kind, one is created at 1, so the first
                    // document of a kind is numbered "1".
                    number = connection.Invoke<InvoiceNumber>("IInvoiceNumberService", "Save", new InvoiceNumber { Type = type, Number = 1 });
                }
                else
                {
                    // The number is counted on locally, then stored; for example, a stored 41
                    // becomes 42 and is sent to Update.
                    number.Number++;
                    number = connection.Invoke<InvoiceNumber>("IInvoiceNumberService", "Update", number);
                }
                // The result comes from the server's answer to Save or Update, not from the local
                // copy.
                return number.Number.ToString();
            }
        }
    }
}
