/*
 * Translates invoices between the sync layer's agent objects and QuickBooks Desktop QBFC invoice
 * requests and responses by overriding the hooks of BaseItemService. Get, Save and Update first
 * call the base implementation and then read or replace the invoice's custom fields through the
 * custom field service, keyed by the invoice Id. The InitRequest overrides fill query, add and
 * modify requests, and the ConvertResponse overrides turn query, add and modify responses into
 * full agents, light headers or raw IInvoiceRet objects. Building a full agent also looks up
 * linked receive-payment transactions and the invoice's terms through other services, waiting on
 * each call synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QBFC13Lib;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class InvoiceBaseService : BaseItemService<QuickBooksInvoiceAgent, QuickBooksInvoiceHeader>, IInvoiceBaseService
    {
        /// <summary>
        /// Used by ConvertToAgent to load each receive-payment transaction linked to an invoice.
        /// </summary>
        private readonly IInvoicePaymentService invoicePaymentService;

        /// <summary>
        /// Used by ConvertToAgent to resolve the invoice's TermsRef into a terms record so that
        /// standard due days can be read.
        /// </summary>
        private readonly ITermsService termsService;

        /// <summary>
        /// Supplies the item ListID for the zero-amount placeholder line that SetInvoiceAdd adds
        /// when an invoice has no lines.
        /// </summary>
        private readonly IInvoiceProductService invoiceProductService;

        /// <summary>
        /// Reads and replaces the custom fields stored for an invoice Id under
        /// CustomFieldRefType.Invoice; QuickBooks invoice requests do not carry them.
        /// </summary>
        private readonly ICustomFieldService customFieldService;

        public InvoiceBaseService(
            IInvoicePaymentService invoicePaymentService,
            ITermsService termsService,
            IInvoiceProductService invoiceProductService,
            ICustomFieldService customFieldService) : base()
        {
            this.invoicePaymentService = invoicePaymentService;
            this.termsService = termsService;
            this.invoiceProductService = invoiceProductService;
            this.customFieldService = customFieldService;
        }

        /// <summary>
        /// Custom fields are looked up with the id that was passed in, which is the same TxnID the
        /// base lookup uses. When the service returns null, the agent's CustomFields is left as the
        /// base returned it.
        /// </summary>
        public async override Task<QuickBooksInvoiceAgent> Get(string id)
        {
            var invoice = await base.Get(id);
            var customFields = await customFieldService.GetAllCustomField(id, CustomFieldRefType.Invoice);

            // If have, mapping custom fields to Invoice
            if (customFields != null)
                invoice.CustomFields = customFields.CustomFieldDictionary;
            return invoice;
        }

        /// <summary>
        /// The base save runs first because the custom fields can only be keyed once the QuickBooks
        /// TxnID of the new invoice exists. The incoming entity's CustomFields are then written
        /// under that new Id.
        /// </summary>
        public async override Task<QuickBooksInvoiceAgent> Save(QuickBooksInvoiceAgent entity)
        {
            QuickBooksInvoiceAgent invoice = await base.Save(entity);
            var customFieldAgent = new QuickBooksCustomFieldDictionaryAgent
            {
                OwnerId = invoice.Id,
                RefType = CustomFieldRefType.Invoice,
                CustomFieldDictionary = entity.CustomFields,
            };
            // Whatever dictionary the service returns replaces the agent's custom fields, so the
            // caller sees the stored values rather than only the ones it sent.
            var customFields = await customFieldService.UpdateAllCustomField(invoice.Id, customFieldAgent);

            // If have, mapping custom fields to Invoice
            if (customFields != null)
                invoice.CustomFields = customFields.CustomFieldDictionary;
            return invoice;
        }

        /// <summary>
        /// Mirrors Save: the base modify runs first, then the entity's custom fields replace the
        /// stored set for the invoice's Id.
        /// </summary>
        public async override Task<QuickBooksInvoiceAgent> Update(QuickBooksInvoiceAgent entity)
        {
            QuickBooksInvoiceAgent invoice = await base.Update(entity);
            var customFieldAgent = new QuickBooksCustomFieldDictionaryAgent
            {
                OwnerId = invoice.Id,
                RefType = CustomFieldRefType.Invoice,
                CustomFieldDictionary = entity.CustomFields,
            };
            var customFields = await customFieldService.UpdateAllCustomField(invoice.Id, customFieldAgent);

            // If have, mapping custom fields to Invoice
            if (customFields != null)
                invoice.CustomFields = customFields.CustomFieldDictionary;
            return invoice;
        }

        /// <summary>
        /// The agent's Id holds the QuickBooks TxnID, because ConvertToAgent fills it from TxnID.
        /// This is the key used to find the existing invoice.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksInvoiceAgent entity)
        {
            return entity.Id;
        }

        /// <summary>
        /// Single-invoice query by TxnID. It asks for line items and linked transactions so that
        /// ConvertToAgent can fill Line and Payments.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            var invoiceQuery = msgSetRequest.AppendInvoiceQueryRq();
            invoiceQuery.ORInvoiceQuery.TxnIDList.Add(id);
            invoiceQuery.IncludeLineItems.SetValue(true);

            // Include Payment Data (Related receive payment transaction)
            invoiceQuery.IncludeLinkedTxns.SetValue(true);
        }

        /// <summary>
        /// List query. It requests neither line items nor linked transactions, so agents converted
        /// from its results have empty Line and Payments lists. Without modifiedAfter, every
        /// invoice is queried.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var invoiceQuery = msgSetRequest.AppendInvoiceQueryRq();
            if (modifiedAfter != null)
                invoiceQuery.ORInvoiceQuery.InvoiceFilter.ORDateRangeFilter.ModifiedDateRangeFilter.FromModifiedDate.SetValue(
                    modifiedAfter.Value, false);
        }

        /// <summary>
        /// A new invoice is sent as one InvoiceAdd request, filled by SetInvoiceAdd.
        /// </summary>
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksInvoiceAgent entity)
        {
            var invoiceAdd = msgsetRequest.AppendInvoiceAddRq();
            SetInvoiceAdd(invoiceAdd, entity);
        }

        /// <summary>
        /// existItem must be the IInvoiceRet from a previous query, such as one returned by
        /// ConvertResponseToQbBase; any other type throws before a request is built.
        /// </summary>
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksInvoiceAgent entity)
        {
            var invoiceRet = existItem as IInvoiceRet;
            if (invoiceRet == null)
                throw new Exception("Invalid ReturnResponse");

            var invoiceMod = msgsetRequest.AppendInvoiceModRq();
            // The TxnID selects the invoice to change. EditSequence is QuickBooks' concurrency
            // token: if the invoice has changed since existItem was read, QuickBooks rejects the
            // modify.
            invoiceMod.TxnID.SetValue(invoiceRet.TxnID.GetValue());
            invoiceMod.EditSequence.SetValue(invoiceRet.EditSequence.GetValue());
            SetInvoiceMod(invoiceMod, entity);
        }

        /// <summary>
        /// Deleting invoices is not supported and always throws.
        /// </summary>
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Query responses yield one agent per non-null entry in the returned list. Add and modify
        /// responses yield a list holding at most the one returned invoice. Any other response type
        /// throws. The original parameter is not used.
        /// </summary>
        protected override IList<QuickBooksInvoiceAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksInvoiceAgent original = null)
        {
            if (responseType == ENResponseType.rtInvoiceQueryRs)
            {
                IList<QuickBooksInvoiceAgent> invoiceList = new List<QuickBooksInvoiceAgent>();
                var invoiceRetList = (IInvoiceRetList)response.Detail;
                for (int i = 0; i < invoiceRetList.Count; i++)
                {
                    var invoiceRet = invoiceRetList.GetAt(i);
                    if (invoiceRet != null)
                    {
                        var invoice = ConvertToAgent(invoiceRet);
                        invoiceList.Add(invoice);
                    }
                }
                return invoiceList;
            }
            else if (responseType == ENResponseType.rtInvoiceAddRs || responseType == ENResponseType.rtInvoiceModRs)
            {
                IList<QuickBooksInvoiceAgent> invoiceList = new List<QuickBooksInvoiceAgent>();
                var invoiceRet = (IInvoiceRet)response.Detail;
                if (invoiceRet != null)
                {
                    var invoice = ConvertToAgent(invoiceRet);
                    invoiceList.Add(invoice);
                }
                return invoiceList;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds light headers straight from the query result, with no payment or terms lookups.
        /// LastUpdate is converted to UTC so it compares with ModifiedOn on full agents.
        /// </summary>
        protected override IList<QuickBooksInvoiceHeader> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtInvoiceQueryRs)
            {
                IList<QuickBooksInvoiceHeader> headerList = new List<QuickBooksInvoiceHeader>();
                var returnResponseList = (IInvoiceRetList)response.Detail;
                for (int i = 0; i < returnResponseList.Count; i++)
                {
                    var returnResponse = returnResponseList.GetAt(i);
                    if (returnResponse != null)
                    {
                        var header = new QuickBooksInvoiceHeader
                        {
                            Id = returnResponse.TxnID.GetValue(),
                            InvoiceNumber = returnResponse.RefNumber?.GetValue(),
                            InvoiceType = InvoiceType.Invoice,
                            LastUpdate = returnResponse.TimeModified.GetValue().ToUniversalTime()
                        };
                        headerList.Add(header);
                    }
                }
                return headerList;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the raw IInvoiceRet objects unchanged, which is the form InitRequestUpdateMsgSet
        /// casts back from IQBBase to read TxnID and EditSequence.
        /// </summary>
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtInvoiceQueryRs)
            {
                IList<IQBBase> qbBaseList = new List<IQBBase>();
                var returnResponseList = (IInvoiceRetList)response.Detail;
                for (int i = 0; i < returnResponseList.Count; i++)
                {
                    var returnResponse = returnResponseList.GetAt(i);
                    if (returnResponse != null)
                    {
                        qbBaseList.Add(returnResponse);
                    }
                }
                return qbBaseList;
            }
            throw new NotImplementedException();
        }

        #region Convert Agent

        /// <summary>
        /// Copies header fields, item lines, linked payments, terms, currency and both addresses
        /// from an IInvoiceRet into a new agent. Payments and terms are fetched synchronously, so
        /// converting a list of N invoices can make many service calls.
        /// </summary>
        private QuickBooksInvoiceAgent ConvertToAgent(IInvoiceRet returnResponse)
        {
            var invoice = new QuickBooksInvoiceAgent();
            invoice.InvoiceType = InvoiceType.Invoice;
            invoice.Id = returnResponse.TxnID.GetValue();
            // Only ModifiedOn is converted to UTC. CreatedOn keeps the value exactly as QBFC
            // returned it.
            invoice.CreatedOn = returnResponse.TimeCreated.GetValue();
            invoice.ModifiedOn = returnResponse.TimeModified.GetValue().ToUniversalTime();
            invoice.InvoiceNumber = returnResponse.RefNumber?.GetValue();
            invoice.Date = returnResponse.TxnDate.GetValue();
            invoice.DueDate = returnResponse.DueDate.GetValue();
            // The total is the subtotal plus sales tax, computed as double and then cast to
            // decimal; for example, 100.00 + 8.25 gives 108.25.
            invoice.Total = (decimal)(returnResponse.Subtotal.GetValue() + returnResponse.SalesTaxTotal.GetValue());
            // ContactId is the customer's ListID and Name is the customer's full name, not a name
            // for the invoice.
            invoice.ContactId = returnResponse.CustomerRef.ListID.GetValue();
            invoice.Name = returnResponse.CustomerRef.FullName.GetValue();
            invoice.Line = new List<QuickBooksLineAgent>();

            if (returnResponse.ORInvoiceLineRetList != null)
            {
                for (int j = 0; j < returnResponse.ORInvoiceLineRetList.Count; j++)
                {
                    var invoiceLineRet = returnResponse.ORInvoiceLineRetList.GetAt(j);
                    // Entries whose InvoiceLineRet or ItemRef is null, such as group lines, are
                    // skipped and do not appear in Line.
                    if (invoiceLineRet?.InvoiceLineRet?.ItemRef != null)
                    {
                        var invoiceLine = new QuickBooksLineAgent();
                        // The line's Id is the item's ListID, not the line's own TxnLineID.
                        invoiceLine.Id = invoiceLineRet.InvoiceLineRet.ItemRef.ListID.GetValue();
                        invoiceLine.Name = GetStringValue(invoiceLineRet.InvoiceLineRet.ItemRef.FullName);
                        invoiceLine.Description = GetStringValue(invoiceLineRet.InvoiceLineRet.Desc);
                        // Tax code name and id are copied only when the line has a
                        // SalesTaxCodeRef; otherwise both stay unset.
                        if (invoiceLineRet.InvoiceLineRet.SalesTaxCodeRef != null)
                        {
                            invoiceLine.TaxCodeName = GetStringValue(
                                invoiceLineRet.InvoiceLineRet.SalesTaxCodeRef.FullName);
                        }
                        if (invoiceLineRet.InvoiceLineRet.SalesTaxCodeRef != null)
                        {
                            invoiceLine.TaxCodeId = invoiceLineRet.InvoiceLineRet.SalesTaxCodeRef.ListID.GetValue();
                        }
                        // A line with no quantity counts as quantity 1, and a line with no rate
                        // gets price 0.
                        if (invoiceLineRet.InvoiceLineRet.Quantity == null)
                        {
                            invoiceLine.Quantity = 1;
                        }
                        else
                        {
                            invoiceLine.Quantity = (decimal)invoiceLineRet.InvoiceLineRet.Quantity.GetValue();
                        }
                        if (invoiceLineRet.InvoiceLineRet.ORRate?.Rate == null)
                        {
                            invoiceLine.Price = 0;
                        }
                        else
                        {
                            invoiceLine.Price = (decimal)invoiceLineRet.InvoiceLineRet.ORRate.Rate.GetValue();
                        }
                        invoice.Line.Add(invoiceLine);
                    }
                }
            }
            invoice.Payments = new List<QuickBooksPaymentAgent>();
            if (returnResponse.LinkedTxnList != null)
            {
                for (int i = 0; i < returnResponse.LinkedTxnList.Count; i++)
                {
                    var linkedTxn = returnResponse.LinkedTxnList.GetAt(i);
                    // Only linked ReceivePayment transactions are loaded. Other linked types, and
                    // payments the service returns as null, are left out.
                    if (linkedTxn != null && linkedTxn.TxnType.GetValue() == ENTxnType.ttReceivePayment)
                    {
                        // Blocks on the payment lookup; if it fails, the error surfaces as an
                        // AggregateException.
                        var payment = invoicePaymentService.Get(linkedTxn.TxnID.GetValue()).Result;
                        if (payment != null)
                        {
                            invoice.Payments.Add(payment);
                        }
                    }
                }
            }
            if (returnResponse.TermsRef != null)
            {
                var termsId = returnResponse.TermsRef.ListID.GetValue();
                // Blocks on the terms lookup; GetAwaiter().GetResult() rethrows the original
                // exception instead of wrapping it.
                var termsQbBase = termsService.GetQbBase(termsId).GetAwaiter().GetResult();
                var terms = termsQbBase as IORTermsRet;
                // TermName is set only when the lookup returns an IORTermsRet. TermDueDay is
                // filled only for standard terms that have StdDueDays, so date-driven terms leave
                // it unset.
                if (terms != null)
                {
                    invoice.TermName = GetStringValue(returnResponse.TermsRef.FullName);
                    if (terms.StandardTermsRet?.StdDueDays?.GetValue() != null)
                        invoice.TermDueDay = terms.StandardTermsRet.StdDueDays.GetValue();
                }
            }
            // Currency holds the currency's full name, not a code or an id.
            if (returnResponse.CurrencyRef != null)
            {
                invoice.Currency = GetStringValue(returnResponse.CurrencyRef.FullName);
            }

            // Bill Address
            if (returnResponse.BillAddress != null)
            {
                // Five address lines are read here, but SetInvoiceAdd and SetInvoiceMod send only
                // Addr1 to Addr4.
                invoice.BillAddrLine1 = GetStringValue(returnResponse.BillAddress.Addr1);
                invoice.BillAddrLine2 = GetStringValue(returnResponse.BillAddress.Addr2);
                invoice.BillAddrLine3 = GetStringValue(returnResponse.BillAddress.Addr3);
                invoice.BillAddrLine4 = GetStringValue(returnResponse.BillAddress.Addr4);
                invoice.BillAddrLine5 = GetStringValue(returnResponse.BillAddress.Addr5);
                invoice.BillAddrCity = GetStringValue(returnResponse.BillAddress.City);
                invoice.BillAddrCountry = GetStringValue(returnResponse.BillAddress.Country);
                invoice.BillAddrCountrySubDivisionCode = GetStringValue(returnResponse.BillAddress.State);
                invoice.BillAddrPostalCode = GetStringValue(returnResponse.BillAddress.PostalCode);
                invoice.BillAddrNote = GetStringValue(returnResponse.BillAddress.Note);
            }

            // Ship Address
            if (returnResponse.ShipAddress != null)
            {
                invoice.ShipAddrLine1 = GetStringValue(returnResponse.ShipAddress.Addr1);
                invoice.ShipAddrLine2 = GetStringValue(returnResponse.ShipAddress.Addr2);
                invoice.ShipAddrLine3 = GetStringValue(returnResponse.ShipAddress.Addr3);
                invoice.ShipAddrLine4 = GetStringValue(returnResponse.ShipAddress.Addr4);
                invoice.ShipAddrLine5 = GetStringValue(returnResponse.ShipAddress.Addr5);
                invoice.ShipAddrCity = GetStringValue(returnResponse.ShipAddress.City);
                invoice.ShipAddrCountry = GetStringValue(returnResponse.ShipAddress.Country);
                invoice.ShipAddrCountrySubDivisionCode = GetStringValue(returnResponse.ShipAddress.State);
                invoice.ShipAddrPostalCode = GetStringValue(returnResponse.ShipAddress.PostalCode);
                invoice.ShipAddrNote = GetStringValue(returnResponse.ShipAddress.Note);
            }

            return invoice;
        }

        #endregion Convert Agent

        #region Set Invoice to QB agent

        /// <summary>
        /// Fills a new InvoiceAdd from the agent. Customer and terms are referenced by ListID and
        /// full name, and items by full name.
        /// </summary>
        private void SetInvoiceAdd(IInvoiceAdd invoiceAdd, QuickBooksInvoiceAgent invoice)
        {
            // Customer ref
            invoiceAdd.CustomerRef.ListID.SetValue(invoice.ContactId);
            invoiceAdd.TxnDate.SetValue(invoice.Date);
            invoiceAdd.DueDate.SetValue(invoice.DueDate);
            // RefNumber is sent only when adding. SetInvoiceMod does not set it or the customer,
            // so an update never changes them.
            invoiceAdd.RefNumber.SetValue(invoice.InvoiceNumber);

            #region Bill Address

            invoiceAdd.BillAddress.Addr1.SetValue(invoice.BillAddrLine1);
            invoiceAdd.BillAddress.Addr2.SetValue(invoice.BillAddrLine2);
            invoiceAdd.BillAddress.Addr3.SetValue(invoice.BillAddrLine3);
            invoiceAdd.BillAddress.Addr4.SetValue(invoice.BillAddrLine4);
            invoiceAdd.BillAddress.City.SetValue(invoice.BillAddrCity);
            invoiceAdd.BillAddress.Country.SetValue(invoice.BillAddrCountry);
            invoiceAdd.BillAddress.State.SetValue(invoice.BillAddrCountrySubDivisionCode);
            invoiceAdd.BillAddress.PostalCode.SetValue(invoice.BillAddrPostalCode);
            invoiceAdd.BillAddress.Note.SetValue(invoice.BillAddrNote);

            #endregion Bill Address

            #region Ship Address

            invoiceAdd.ShipAddress.Addr1.SetValue(invoice.ShipAddrLine1);
            invoiceAdd.ShipAddress.Addr2.SetValue(invoice.ShipAddrLine2);
            invoiceAdd.ShipAddress.Addr3.SetValue(invoice.ShipAddrLine3);
            invoiceAdd.ShipAddress.Addr4.SetValue(invoice.ShipAddrLine4);
            invoiceAdd.ShipAddress.City.SetValue(invoice.ShipAddrCity);
            invoiceAdd.ShipAddress.Country.SetValue(invoice.ShipAddrCountry);
            invoiceAdd.ShipAddress.State.SetValue(invoice.ShipAddrCountrySubDivisionCode);
            invoiceAdd.ShipAddress.PostalCode.SetValue(invoice.ShipAddrPostalCode);
            invoiceAdd.ShipAddress.Note.SetValue(invoice.ShipAddrNote);

            #endregion Ship Address

            // Set termName
            if (!string.IsNullOrWhiteSpace(invoice.TermName))
            {
                // Terms are resolved by name. A blank TermName sends no TermsRef.
                invoiceAdd.TermsRef.FullName.SetValue(invoice.TermName);
            }

            // Set Line
            foreach (var line in invoice.Line)
            {
                // Each line points to its item by FullName taken from line.Name, while
                // ConvertToAgent stores the item's ListID in line.Id; a line read back needs its
                // Name intact to be written again.
                var invoiceLineAdd = invoiceAdd.ORInvoiceLineAddList.Append();
                invoiceLineAdd.InvoiceLineAdd.defMacro.SetValue("ADD ITEM");
                invoiceLineAdd.InvoiceLineAdd.ItemRef.FullName.SetValue(line.Name);
                invoiceLineAdd.InvoiceLineAdd.Desc.SetValue(line.Description);
                // Decimal quantity and price are converted to double, the type QBFC accepts.
                invoiceLineAdd.InvoiceLineAdd.Quantity.SetValue((double)line.Quantity);
                invoiceLineAdd.InvoiceLineAdd.ORRatePriceLevel.Rate.SetValue((double)line.Price);
                if (!string.IsNullOrWhiteSpace(line.TaxCodeId))
                {
                    invoiceLineAdd.InvoiceLineAdd.SalesTaxCodeRef.ListID.SetValue(line.TaxCodeId);
                }
            }
            // An invoice with no lines still goes out with one line for the placeholder item, with
            // quantity 0 and rate 0, so its amount is 0.00.
            if (invoice.Line.Count == 0)
            {
                // Add an empty line item which is 0.00 amount
                var itemId = invoiceProductService.FindOrSaveEmptyItem();
                var invoiceLineAdd = invoiceAdd.ORInvoiceLineAddList.Append();
                invoiceLineAdd.InvoiceLineAdd.defMacro.SetValue("ADD ITEM");
                invoiceLineAdd.InvoiceLineAdd.ItemRef.ListID.SetValue(itemId);
                invoiceLineAdd.InvoiceLineAdd.Quantity.SetValue(0);
                invoiceLineAdd.InvoiceLineAdd.ORRatePriceLevel.Rate.SetValue(0);
            }
        }

        /// <summary>
        /// Fills an InvoiceMod from the agent: dates, addresses, terms and lines; TxnID and
        /// EditSequence are set beforehand by InitRequestUpdateMsgSet.
        /// </summary>
        private void SetInvoiceMod(IInvoiceMod invoiceMod, QuickBooksInvoiceAgent invoice)
        {
            invoiceMod.TxnDate.SetValue(invoice.Date);
            invoiceMod.DueDate.SetValue(invoice.DueDate);

            #region Bill Address

            invoiceMod.BillAddress.Addr1.SetValue(invoice.BillAddrLine1);
            invoiceMod.BillAddress.Addr2.SetValue(invoice.BillAddrLine2);
            invoiceMod.BillAddress.Addr3.SetValue(invoice.BillAddrLine3);
            invoiceMod.BillAddress.Addr4.SetValue(invoice.BillAddrLine4);
            invoiceMod.BillAddress.City.SetValue(invoice.BillAddrCity);
            invoiceMod.BillAddress.Country.SetValue(invoice.BillAddrCountry);
            invoiceMod.BillAddress.State.SetValue(invoice.BillAddrCountrySubDivisionCode);
            invoiceMod.BillAddress.PostalCode.SetValue(invoice.BillAddrPostalCode);
            invoiceMod.BillAddress.Note.SetValue(invoice.BillAddrNote);

            #endregion Bill Address

            #region Ship Address

            invoiceMod.ShipAddress.Addr1.SetValue(invoice.ShipAddrLine1);
            invoiceMod.ShipAddress.Addr2.SetValue(invoice.ShipAddrLine2);
            invoiceMod.ShipAddress.Addr3.SetValue(invoice.ShipAddrLine3);
            invoiceMod.ShipAddress.Addr4.SetValue(invoice.ShipAddrLine4);
            invoiceMod.ShipAddress.City.SetValue(invoice.ShipAddrCity);
            invoiceMod.ShipAddress.Country.SetValue(invoice.ShipAddrCountry);
            invoiceMod.ShipAddress.State.SetValue(invoice.ShipAddrCountrySubDivisionCode);
            invoiceMod.ShipAddress.PostalCode.SetValue(invoice.ShipAddrPostalCode);
            invoiceMod.ShipAddress.Note.SetValue(invoice.ShipAddrNote);

            #endregion Ship Address

            // Set termName
            if (!string.IsNullOrWhiteSpace(invoice.TermName))
            {
                // Leaving TermsRef out of the modify keeps the invoice's current terms.
                invoiceMod.TermsRef.FullName.SetValue(invoice.TermName);
            }

            // Set Line
            foreach (var line in invoice.Line)
            {
                var invoiceLineMod = invoiceMod.ORInvoiceLineModList.Append();
                // A TxnLineID of "-1" asks QuickBooks to add a new line. Because every line is
                // sent this way, an update rebuilds the invoice's lines from the agent's Line.
                // When Line is empty, no line entries are sent.
                invoiceLineMod.InvoiceLineMod.TxnLineID.SetValue("-1");
                invoiceLineMod.InvoiceLineMod.ItemRef.FullName.SetValue(line.Name);
                invoiceLineMod.InvoiceLineMod.Desc.SetValue(line.Description);
                invoiceLineMod.InvoiceLineMod.Quantity.SetValue((double)line.Quantity);
                invoiceLineMod.InvoiceLineMod.ORRatePriceLevel.Rate.SetValue((double)line.Price);
                // Tax code is sent on modified lines only when given.
                if (!string.IsNullOrWhiteSpace(line.TaxCodeId))
                {
                    invoiceLineMod.InvoiceLineMod.SalesTaxCodeRef.ListID.SetValue(line.TaxCodeId);
                }
            }
        }

        #endregion Set Invoice to QB agent
    }
}
