/*
 * Reads and writes WordPress invoices and estimates, which are stored in two separate forms. Loads
 * query each configured form and tag every entity's Type by the form it came from. Save and Update
 * choose the form from Type, then write each payment with the invoice's id and carry the newest
 * payment timestamp up to the invoice. Update also deletes stored payments that are missing from
 * the incoming list. Stored payments are read through the JalneLix payment service and written
 * through the WordPress payment service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.External.WordPress;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceService : WordPressEntityService<WordPressInvoice, JalneLixWordPressInvoice>, IWordPressInvoiceService
{
    private readonly IJalneLixWordPressInvoicePaymentService _jalneLixWordPressInvoicePaymentService;
    private readonly IWordPressInvoicePaymentService _wordPressInvoicePaymentService;

    public WordPressInvoiceService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressInvoiceService jalneLixWordPressInvoiceService,
        ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IJalneLixWordPressInvoicePaymentService jalneLixWordPressInvoicePaymentService, IWordPressInvoicePaymentService wordPressInvoicePaymentService, 
        IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressInvoiceService, syncCacheTimeConfigDao, wordPressUserPairService)
    {
        this._jalneLixWordPressInvoicePaymentService = jalneLixWordPressInvoicePaymentService;
        this._wordPressInvoicePaymentService = wordPressInvoicePaymentService;
    }

    /// <summary>
    /// Copies the invoice number, the type and the owning user onto the stored JalneLix record.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressInvoice jalneLixWordPressEntity, WordPressInvoice wordPressEntity, Guid userId)
    {
        jalneLixWordPressEntity.InvoiceNumber = wordPressEntity.InvoiceNumber;
        jalneLixWordPressEntity.WordPressInvoiceType = wordPressEntity.Type;
        jalneLixWordPressEntity.UserId = userId;
    }

    /// <summary>
    /// The invoice last-sync time is kept in its own field of the shared cache config, apart from
    /// other entity types.
    /// </summary>
    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
        syncCacheTimeConfig.WordPressInvoiceLastSyncedDateTime = timestamp;
    }

    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
        return syncCacheTimeConfig.WordPressInvoiceLastSyncedDateTime;
    }

    /// <summary>
    /// Returns the invoice form id only; estimates use EstimateFormId instead.
    /// </summary>
    protected override int GetFormId(WordPressConfig wordPressConfig)
    {
        return wordPressConfig.InvoiceFormId;
    }

    /// <summary>
    /// The type is set by which method the caller uses, not read from the loaded entity.
    /// </summary>
    public WordPressInvoice GetWordPressInvoice(long id)
    {
        var entity = Get(id);

        entity.Type = WordPressInvoiceType.Invoice;

        return entity;
    }

    public WordPressInvoice GetWordPressEstimate(long id)
    {
        var entity = Get(id);

        entity.Type = WordPressInvoiceType.Estimate;

        return entity;
    }

    public override IList<WordPressInvoice> LoadAll(WordPressConfig wordPressConfig, DateTime lastSync)
    {
        var invoiceFormId = GetFormId(wordPressConfig);

        IList<WordPressInvoice> invoices = new List<WordPressInvoice>();
        // A form id of 0 means that form is not configured, so its load is skipped and the list
        // stays empty.
        if (GetFormId(wordPressConfig) != 0)
        {
            using (new MeasureExecutionTime(nameof(invoices)))
            {
                invoices = LoadByFormId(wordPressConfig, invoiceFormId, BuildDateSearch(lastSync, null));
            }
            foreach (var invoice in invoices)
            {
                invoice.Type = WordPressInvoiceType.Invoice;
            }
        }

        IList<WordPressInvoice> estimates = new List<WordPressInvoice>();
        if (wordPressConfig.EstimateFormId != 0)
        {
            using (new MeasureExecutionTime(nameof(estimates)))
            {
                estimates = LoadByFormId(wordPressConfig, wordPressConfig.EstimateFormId, BuildDateSearch(lastSync, null));
            }
            foreach (var estimate in estimates)
            {
                estimate.Type = WordPressInvoiceType.Estimate;
            }
        }

        // Invoices and estimates are merged into one list for the sync, each already tagged with
        // its Type.
        return invoices.Union(estimates).ToList();
    }

    public override WordPressInvoice Save(WordPressConfig wordPressConfig, WordPressInvoice wordPressEntity)
    {
        if (wordPressEntity.Type == WordPressInvoiceType.None)
        {
            throw new ArgumentException("WordPressInvoiceType is not defined");
        }

        // Every type other than Invoice, after the None check, is written to the estimate form.
        var formId = wordPressEntity.Type == WordPressInvoiceType.Invoice ? GetFormId(wordPressConfig) : EstimateFormId;

        var invoice = Save(wordPressConfig, formId, wordPressEntity);

        // If the invoice save fails, null is returned and no payments are written.
        if (invoice == null)
        {
            return null;
        }

        IList<WordPressInvoicePayment> paymentEntityList = new List<WordPressInvoicePayment>();
        foreach (var paymentEntity in wordPressEntity.Payments)
        {
            paymentEntity.InvoiceId = invoice.Id;

            var resultPaymentEntity = _wordPressInvoicePaymentService.Save(wordPressConfig, paymentEntity);

            if (resultPaymentEntity != null)
            {
                paymentEntityList.Add(resultPaymentEntity);

                // The invoice timestamp follows its newest payment: invoice at 10:00 and payment
                // at 10:05 gives 10:05.
                if (DateTimeUtils.GreatThan(resultPaymentEntity.Timestamp, invoice.Timestamp))
                {
                    invoice.Timestamp = resultPaymentEntity.Timestamp;
                }
            }
            else
            {
                // One failed payment makes the whole save return null; payments already saved
                // earlier in this loop are not undone here.
                return null;
            }
        }

        invoice.Payments = paymentEntityList;

        return invoice;
    }

    public override WordPressInvoice Update(WordPressConfig wordPressConfig, WordPressInvoice wordPressEntity)
    {
        if (wordPressEntity.Type == WordPressInvoiceType.None)
        {
            throw new ArgumentException("WordPressInvoiceType is not defined");
        }

        var formId = wordPressEntity.Type == WordPressInvoiceType.Invoice ? GetFormId(wordPressConfig) : EstimateFormId;

        var invoice = Update(wordPressConfig, formId, wordPressEntity);

        var invoicePaymentEntityList = _jalneLixWordPressInvoicePaymentService.GetInvoicePayments(wordPressEntity.Type, wordPressEntity.Id);
        // A null payment list counts as empty, which marks every stored payment for deletion.
        var wordPressInvoicePaymentEntityList = wordPressEntity.Payments ?? new List<WordPressInvoicePayment>();
            
        var invoicePaymentIdHashSet = new HashSet<long>(invoicePaymentEntityList.Select(m => m.Id));
        // Id 0 marks a payment that has not been stored yet, so it is left out of the ids that
        // keep stored payments from being deleted.
        var wordPressInvoicePaymentIdHashSet = new HashSet<long>(wordPressInvoicePaymentEntityList.Where(m => m.Id != 0).Select(m => m.Id));
            
        // Stored payments absent from the incoming list get deleted: stored {5, 6, 7} against
        // incoming {5, 7, new} deletes 6.
        var invoicePaymentsToBeDelete = invoicePaymentIdHashSet.Except(wordPressInvoicePaymentIdHashSet);

        IList<WordPressInvoicePayment> paymentEntityList = new List<WordPressInvoicePayment>();
        foreach (var invoicePaymentIdToBeDelete in invoicePaymentsToBeDelete)
        {
            _wordPressInvoicePaymentService.Delete(wordPressConfig, invoicePaymentIdToBeDelete);
        }

        foreach (var wordPressPaymentEntity in wordPressInvoicePaymentEntityList)
        {
            wordPressPaymentEntity.InvoiceId = invoice.Id;

            // Each incoming payment, new or existing, goes through SaveOrUpdate after being linked
            // to this invoice.
            var resultPaymentEntity = _wordPressInvoicePaymentService.SaveOrUpdate(wordPressPaymentEntity);

            if (resultPaymentEntity != null)
            {
                paymentEntityList.Add(resultPaymentEntity);

                if (DateTimeUtils.GreatThan(resultPaymentEntity.Timestamp, invoice.Timestamp))
                {
                    invoice.Timestamp = resultPaymentEntity.Timestamp;
                }
            }
            else
            {
                // As in Save, one failed payment returns null; the deletions and earlier payment
                // writes above stay in place.
                return null;
            }
        }

        invoice.Payments = paymentEntityList;

        return invoice;
    }

    public override WordPressInvoice GetFromDB(long id)
    {
        // The base returns the invoice without payments, so they are attached here from the
        // JalneLix payment store.
        var entity = base.GetFromDB(id);
        if (entity != null)
        {
            entity.Payments = _jalneLixWordPressInvoicePaymentService.GetInvoicePayments(entity.Type, entity.Id);
        }
        return entity;
    }

    /// <summary>
    /// Read from the sync config held by the base class, unlike the invoice form id, which comes
    /// from the config passed in.
    /// </summary>
    protected int EstimateFormId => m_wordPressSyncConfig.WordPressConfig.EstimateFormId;
}
