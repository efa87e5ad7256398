/*
 * Converts invoice statuses both ways between the local InvoiceStatus model and the
 * WordPressInvoiceStatus form entity. The two public converters do the field copying. The
 * ConvertExternalToJalneLix and ConvertJalneLixToExternal overrides only forward to them and do
 * not pass the SyncConfig on. Each converter either fills a target that was passed in or creates a
 * new one. Both stamp the result with the injected clock's current UTC time, so Timestamp is the
 * moment of conversion, not a value copied from the source.
 */
using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceStatusConvertService : ISyncEntityConvertService<long, InvoiceStatus, WordPressInvoiceStatus>
    {
        WordPressInvoiceStatus ConvertInvoiceStatusToWordPressInvoiceStatus(InvoiceStatus invoiceStatus, WordPressInvoiceStatus wordPressInvoiceStatus = null);
        InvoiceStatus ConvertWordPressToJalneLix(WordPressInvoiceStatus wordPressInvoiceStatus, InvoiceStatus invoiceStatus = null);
    }

    public class WordPressInvoiceStatusConvertService : SyncEntityConvertService<long, InvoiceStatus, WordPressInvoiceStatus>, IWordPressInvoiceStatusConvertService
    {
        private readonly IDateTime dateTime;

        public WordPressInvoiceStatusConvertService(IDateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        public WordPressInvoiceStatus ConvertInvoiceStatusToWordPressInvoiceStatus(InvoiceStatus invoiceStatus, WordPressInvoiceStatus wordPressInvoiceStatus = null)
        {
            // A null source cannot be converted, so the call throws with the localized not-found
            // message instead of returning a target.
            if (invoiceStatus == null)
            {
                throw new ApplicationException(SystemLanguage.InvoiceStatusNotFound);
            }

            // Only a newly created WordPress entity is set to Active. An entity passed in keeps
            // whatever status it already had, because IsRemoved is not mapped back in this
            // direction.
            if (wordPressInvoiceStatus == null)
            {
                wordPressInvoiceStatus = new WordPressInvoiceStatus
                {
                    Status = WordPressStatus.Active
                };
            }

            // The type is carried across by enum member name: the name of the InvoiceStatus type
            // is parsed as a WordPressInvoiceType, so the two enums need matching member names.
            wordPressInvoiceStatus.Type = invoiceStatus.Type.ToString().ParseEnum<WordPressInvoiceType>();           
            wordPressInvoiceStatus.Name = invoiceStatus.Name;
            wordPressInvoiceStatus.IsDefault = invoiceStatus.IsDefault;
            wordPressInvoiceStatus.OrderIndex = invoiceStatus.OrderIndex;
            // The local field is called Color and the WordPress field StatusColor; the reverse
            // converter maps the same pair back.
            wordPressInvoiceStatus.StatusColor = invoiceStatus.Color;
            wordPressInvoiceStatus.Timestamp = dateTime.UtcNow;

            return wordPressInvoiceStatus;
        }

        public InvoiceStatus ConvertWordPressToJalneLix(WordPressInvoiceStatus wordPressInvoiceStatus, InvoiceStatus invoiceStatus = null)
        {
            if (wordPressInvoiceStatus == null)
            {
                throw new ApplicationException(SystemLanguage.InvoiceStatusNotFound);
            }

            if (invoiceStatus == null)
            {
                invoiceStatus = new InvoiceStatus();
            }

            invoiceStatus.Name = wordPressInvoiceStatus.Name;
            invoiceStatus.Type = wordPressInvoiceStatus.Type.ToString().ParseEnum<InvoiceType>();
            invoiceStatus.IsDefault = wordPressInvoiceStatus.IsDefault;
            invoiceStatus.OrderIndex = wordPressInvoiceStatus.OrderIndex;
            invoiceStatus.Color = wordPressInvoiceStatus.StatusColor;

            // Removal comes from the WordPress status. A Trash entity gives IsRemoved true, and
            // any other status, such as Active, gives false.
            invoiceStatus.IsRemoved = wordPressInvoiceStatus.Status == WordPressStatus.Trash;
            invoiceStatus.Timestamp = dateTime.UtcNow;

            return invoiceStatus;
        }

        public override InvoiceStatus ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoiceStatus externalEntity, InvoiceStatus jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressInvoiceStatus ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceStatus jalneLixEntity, WordPressInvoiceStatus externalEntity = null)
        {
            return ConvertInvoiceStatusToWordPressInvoiceStatus(jalneLixEntity, externalEntity);
        }
    }
}
