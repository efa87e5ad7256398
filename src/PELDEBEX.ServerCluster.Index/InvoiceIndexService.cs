/*
 * Builds search-index documents for invoices in batches. LoadAll picks up to 100 invoices whose
 * index status matches the requested update method and loads their contact, company and
 * opportunity links for the whole batch at once. Each invoice with a non-blank permission value
 * then becomes an IndexInfo holding typed fields, a relation field, a security field and a
 * combined free-text field. Invoices with no permission value go to UpdateIndexFields instead.
 * GetTextIndexField, GetItemsTextIndex and GetPaymentTextIndex flatten an invoice, its line items
 * and its payments into newline-separated text, used both as single fields and inside the text
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.ServerCluster.MetaData;
using System.Globalization;

namespace PELDEBEX.ServerCluster.Index
{
    public class InvoiceIndexService : IndexService<IInvoiceBaseDao, InvoiceIndex, InvoiceIndexHistory>
    {
        /// <summary>
        /// In a static initializer GetCurrentMethod returns the type initializer, so the logger
        /// category is this class's declaring type without naming it.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The three link DAOs are queried once per LoadAll batch. The permission DAO is called
        /// once per invoice.
        /// </summary>
        readonly IPermissionDao _permissionDao;
        readonly IInvoiceToContactDao _invoiceToContactDao;
        readonly IInvoiceToCompanyDao _InvoiceToCompanyDao;
        readonly IOpportunityToInvoiceDao _OpportunityToInvoiceDao;
        readonly IIndexFieldService _invoiceIndexFieldService;

        public InvoiceIndexService(IInvoiceBaseDao invoiceBaseDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, IInvoiceToContactDao invoiceToContactDao,
            IInvoiceToCompanyDao invoiceToCompanyDao, IOpportunityToInvoiceDao opportunityToInvoiceDao, IIndexFieldService invoiceIndexFieldService) :
                                      base(invoiceBaseDao, indexDao, indexHistoryDao)
        {
            _permissionDao = permissionDao;
            _invoiceToContactDao = invoiceToContactDao;
            _InvoiceToCompanyDao = invoiceToCompanyDao;
            _OpportunityToInvoiceDao = opportunityToInvoiceDao;
            _invoiceIndexFieldService = invoiceIndexFieldService;
        }

        protected override ResultType Type => ResultType.Invoice;

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // The update method is mapped to IndexStatus by its name, so any DBIndexUpdateMethod
            // value used here relies on an IndexStatus member with the same name.
            var indexUpdateType = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString());
            // Take(100) caps the batch. The query sets no ordering, so which matching invoices
            // come first is left to the query provider.
            var invoices = m_objectDao.GetQuery().Where(w => w.IndexStatus == indexUpdateType).Take(100).ToList();

            var invoiceIds = invoices.Select(x => x.Id).ToList();

            // A lookup returns an empty sequence for a missing key, so an invoice with no links
            // adds nothing to the relation text below instead of throwing.
            var contactInvoices = _invoiceToContactDao.GetQuery().Where(x => invoiceIds.Contains(x.InvoiceId)).ToLookup(k => k.InvoiceId, v => v.ContactId);

            var companyInvoices = _InvoiceToCompanyDao.GetQuery().Where(x => invoiceIds.Contains(x.InvoiceId)).ToLookup(k => k.InvoiceId, v => v.CompanyId);

            var opportunityInvoices = _OpportunityToInvoiceDao.GetQuery().Where(x => invoiceIds.Contains(x.InvoiceId)).ToLookup(k => k.InvoiceId, v => v.OpportunityId);

            // Field definitions are fetched once and then looked up by IndexFieldName for every
            // field added below.
            var fields = _invoiceIndexFieldService.GetIndexFieldInfos();

            var result = new List<IndexInfo>();

            foreach (var e in invoices)
            {
                // The try is per invoice, so one failure is logged and skipped while the rest of
                // the batch continues. A failed invoice is neither returned nor passed to
                // UpdateIndexFields.
                try
                {
                    // A null, empty or whitespace-only permission string means the invoice gets no
                    // document.
                    string secureField = _permissionDao.GetPermission<InvoiceBase>(e.Id, e.OwnerId);

                    if (!string.IsNullOrWhiteSpace(secureField))
                    {
                        var documentIndex = new IndexInfo();
                        var documentTextIndex = GetTextIndexField(e);

                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.Id], e.Id));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.DisplayString], e.InvoiceNumber));
                        // DS holds a lower-cased copy of the invoice number using the current
                        // culture. A null number stays null.
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.DS], e.InvoiceNumber?.ToLower()));

                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.Type], e.Type));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoicePurchaseOrderNumber], e.PurchaseOrderNumber));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoicePrefix], e.Prefix));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceFirstName], e.FirstName));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceMiddleName], e.MiddleName));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceLastName], e.LastName));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceCompanyName], e.CompanyName));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceDate], e.Date));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceDueDate], e.DueDate));
                        // Term is optional, and the term field is left out entirely when it is
                        // null.
                        if (e.Term != null)
                        {
                            documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceTerm], e.Term.Name));
                        }
                        // Amounts are converted to double for the numeric fields. Balance and
                        // PreviousBalance appear only here, not in the text index.
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceSubTotal], Convert.ToDouble(e.SubTotal)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceTax], Convert.ToDouble(e.Tax)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceShipping], Convert.ToDouble(e.Shipping)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceBalance], Convert.ToDouble(e.Balance)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoicePreviousBalance], Convert.ToDouble(e.PreviousBalance)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceTotal], Convert.ToDouble(e.Total)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceEmailAddress], e.EmailAddress));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceWebsite], e.Website));
                        // Status is dereferenced without a check, so a null Status throws and the
                        // catch drops this invoice.
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.StatusId], e.Status.Id));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceComment], e.Comment));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceMemo], e.Memo));
                        // The items and payments text built here is built again, through the same
                        // helpers, inside GetTextIndexField.
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceItems], GetItemsTextIndex(e.Items)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoicePayments], GetPaymentTextIndex(e.Payments)));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceBillingAddress], e.BillingAddress?.ToString()));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.InvoiceShippingAddress], e.ShippingAddress?.ToString()));

                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.CreatedOn], e.CreatedOn));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.ModifiedOn], e.ModifiedOn));
                        // The owner field stores the user name resolved by IndexUtils rather than
                        // the raw owner id.
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.OwnerId], IndexUtils.GetUserName(e.OwnerId)));

                        // Each linked contact, company and opportunity adds one line of the form
                        // type:id, with contacts and companies labelled from EntityType and
                        // opportunities from ItemType.
                        var sbEntityRelationIndex = new StringBuilder();
                        foreach (var contactId in contactInvoices[e.Id])
                        {
                            sbEntityRelationIndex.AppendLine(String.Format("{0}:{1}", EntityType.ClientContact, contactId));
                        }
                        foreach (var companyId in companyInvoices[e.Id])
                        {
                            sbEntityRelationIndex.AppendLine(String.Format("{0}:{1}", EntityType.Company, companyId));
                        }
                        foreach (var opportunityId in opportunityInvoices[e.Id])
                        {
                            sbEntityRelationIndex.AppendLine(String.Format("{0}:{1}", ItemType.Opportunity, opportunityId));
                        }
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.RelationIndex], sbEntityRelationIndex));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.SecurityIndex], secureField));
                        documentIndex.Fields.Add(new IndexField(fields[IndexFieldName.TextIndex], documentTextIndex));

                        result.Add(documentIndex);
                    }
                    else
                    {
                        // The invoice is left out of the result and its id is handed to
                        // UpdateIndexFields instead.
                        UpdateIndexFields(e.Id);
                    }
                }
                catch (Exception e1)
                {
                    // The exception object is passed to the logger, so its stack trace is kept
                    // with the message.
                    logger.LogError(e1, $"Error in InvoiceRepository.LoadAll");
                }
            }
            return result;
        }

        string GetTextIndexField(InvoiceBase e)
        {
            // AppendLine(null) writes only a newline, so a missing value leaves a blank line and
            // the order of the remaining lines stays fixed.
            var sb = new StringBuilder();
            sb.AppendLine(e.InvoiceNumber);
            sb.AppendLine(e.PurchaseOrderNumber);
            sb.AppendLine(e.Prefix);
            sb.AppendLine(e.FirstName);
            sb.AppendLine(e.MiddleName);
            sb.AppendLine(e.LastName);
            sb.AppendLine(e.CompanyName);
            if (e.Term != null)
            {
                sb.AppendLine(e.Term.Name);
            }
            // Invariant culture keeps the decimal point whatever the server culture is, so 1234.5
            // is always written as 1234.5.
            sb.AppendLine(e.SubTotal.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(e.Tax.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(e.Shipping.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(e.Total.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine(e.EmailAddress);
            sb.AppendLine(e.Website);
            // The status name and discount name appear only in this text, not as separate fields.
            // A null Discount adds a blank line.
            sb.AppendLine(e.Status.Name);
            sb.AppendLine(e.Discount?.Name);
            sb.AppendLine(e.Comment);
            sb.AppendLine(e.Memo);
            // Each helper's output already ends with a newline, so AppendLine adds one extra blank
            // line after the items block and after the payments block.
            sb.AppendLine(GetItemsTextIndex(e.Items));
            sb.AppendLine(GetPaymentTextIndex(e.Payments));
            sb.AppendLine(e.BillingAddress?.ToString());
            sb.AppendLine(e.ShippingAddress?.ToString());

            return sb.ToString();
        }

        string GetItemsTextIndex(IList<InvoiceItem> e)
        {
            var output = new StringBuilder();
            // An empty list returns an empty string. A null list throws, and the catch in LoadAll
            // drops the invoice.
            foreach (var i in e)
            {
                // Each item becomes one semicolon-separated line. An item named Widget with unit
                // price 2.5, quantity 3 and total 7.5 gives Widget;description;2.5;3;7.5, with
                // numbers formatted in the current culture, unlike the invariant amounts in
                // GetTextIndexField.
                output.AppendLine($"{i.Name};{i.Description};{i.UnitPrice};{i.Quantity};{i.Total}");
            }
            return output.ToString();
        }

        string GetPaymentTextIndex(IList<InvoicePayment> e)
        {
            var output = new StringBuilder();
            foreach (var i in e)
            {
                // The date uses the current culture's default format, and a payment without a
                // method leaves an empty segment between semicolons.
                output.AppendLine($"{i.Date};{i.Amount};{i.PaymentMethod?.Name};{i.Description}");
            }
            return output.ToString();
        }
    }
}
