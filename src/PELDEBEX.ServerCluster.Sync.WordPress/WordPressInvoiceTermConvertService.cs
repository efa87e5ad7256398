/*
 * Converts invoice terms both ways between the local InvoiceTerm model and the
 * WordPressInvoiceTerm form entity. The public converters copy Name, DueDay, IsDefault and
 * OrderIndex, and the SyncConfig overrides forward to them. Each converter fills a target that was
 * passed in or creates a new one. Each result is stamped with the injected clock's current UTC
 * time.
 */
using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermConvertService : ISyncEntityConvertService<long, InvoiceTerm, WordPressInvoiceTerm>
    {
        WordPressInvoiceTerm ConvertInvoiceTermToWordPressInvoiceTerm(InvoiceTerm invoiceTerm, WordPressInvoiceTerm wordPressInvoiceTerm = null);
        InvoiceTerm ConvertWordPressToJalneLix(WordPressInvoiceTerm wordPressInvoiceTerm, InvoiceTerm invoiceTerm = null);
    }

    public class WordPressInvoiceTermConvertService : SyncEntityConvertService<long, InvoiceTerm, WordPressInvoiceTerm>, IWordPressInvoiceTermConvertService
    {
        private readonly IDateTime dateTime;

        public WordPressInvoiceTermConvertService(IDateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        public WordPressInvoiceTerm ConvertInvoiceTermToWordPressInvoiceTerm(InvoiceTerm invoiceTerm, WordPressInvoiceTerm wordPressInvoiceTerm = null)
        {
            // A null input throws with the localized invoice-term-not-found message rather than
            // returning a target.
            if (invoiceTerm == null)
            {
                throw new ApplicationException(SystemLanguage.InvoiceTermNotFound);
            }

            // Active is set only on a new WordPress entity. An existing one keeps its status,
            // because IsRemoved is not carried back to WordPress.
            if (wordPressInvoiceTerm == null)
            {
                wordPressInvoiceTerm = new WordPressInvoiceTerm
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressInvoiceTerm.Name = invoiceTerm.Name;
            wordPressInvoiceTerm.DueDay = invoiceTerm.DueDay;
            wordPressInvoiceTerm.IsDefault = invoiceTerm.IsDefault;
            wordPressInvoiceTerm.OrderIndex = invoiceTerm.OrderIndex;
            wordPressInvoiceTerm.Timestamp = dateTime.UtcNow;

            return wordPressInvoiceTerm;
        }

        public InvoiceTerm ConvertWordPressToJalneLix(WordPressInvoiceTerm wordPressInvoiceTerm, InvoiceTerm invoiceTerm = null)
        {
            if (wordPressInvoiceTerm == null)
            {
                throw new ApplicationException(SystemLanguage.InvoiceTermNotFound);
            }

            if (invoiceTerm == null)
            {
                invoiceTerm = new InvoiceTerm();
            }

            invoiceTerm.Name = wordPressInvoiceTerm.Name;
            invoiceTerm.DueDay = wordPressInvoiceTerm.DueDay;
            invoiceTerm.IsDefault = wordPressInvoiceTerm.IsDefault;
            invoiceTerm.OrderIndex = wordPressInvoiceTerm.OrderIndex;

            // Trash status in WordPress marks the term removed locally, and any other status
            // clears IsRemoved. An entry set back from Trash to Active in WordPress therefore
            // gives IsRemoved false on its next conversion.
            invoiceTerm.IsRemoved = wordPressInvoiceTerm.Status == WordPressStatus.Trash;
            invoiceTerm.Timestamp = dateTime.UtcNow;

            return invoiceTerm;
        }

        public override InvoiceTerm ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoiceTerm externalEntity, InvoiceTerm jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressInvoiceTerm ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceTerm jalneLixEntity, WordPressInvoiceTerm externalEntity = null)
        {
            return ConvertInvoiceTermToWordPressInvoiceTerm(jalneLixEntity, externalEntity);
        }
    }
}
