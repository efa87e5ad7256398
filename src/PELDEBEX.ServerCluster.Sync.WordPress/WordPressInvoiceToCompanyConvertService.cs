/*
 * Translates invoice-to-company links between the JalneLix form, which uses Guid ids, and the
 * WordPress form, which uses numeric ids. It does this by looking up the company id and the
 * invoice id in two header-pair repositories. In both directions the two ids are resolved first,
 * and if either lookup fails the method logs and throws ApplicationException, so a link with only
 * one mapped id is never returned. A target object passed in is updated in place and returned;
 * otherwise a new one is created. The sync-framework overrides ignore SyncConfig and delegate to
 * the two public converters.
 */
using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanyConvertService
        : SyncEntityConvertService<long, InvoiceToCompany, WordPressInvoiceToCompany>,
            IWordPressInvoiceToCompanyConvertService
    {
        #region Private Constants and Fields

        /// <summary>
        /// The logger category is the declaring type found through reflection, which here is this
        /// converter class.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(
            System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;
        private readonly IWordPressInvoiceHeaderPairRepositoryService _wordPressInvoiceHeaderPairRepositoryService;

        #endregion

        #region Constructor

        public WordPressInvoiceToCompanyConvertService(
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService,
            IWordPressInvoiceHeaderPairRepositoryService wordPressInvoiceHeaderPairRepositoryService)
        {
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
            _wordPressInvoiceHeaderPairRepositoryService = wordPressInvoiceHeaderPairRepositoryService;
        }

        #endregion

        #region ReferredConvert

        /// <summary>
        /// Outbound direction. Pass an existing WordPress record to overwrite its ids and
        /// timestamp, or pass null to build a new record.
        /// </summary>
        public WordPressInvoiceToCompany ConvertInvoiceToCompanyToWordPressInvoiceToCompany(
            InvoiceToCompany invoiceToCompany, WordPressInvoiceToCompany wordPressInvoiceToCompany = null)
        {
            var wordPressCompanyId =
                _wordPressCompanyHeaderPairRepositoryService.GetExternalId(invoiceToCompany.CompanyId);
            var wordPressInvoiceId =
                _wordPressInvoiceHeaderPairRepositoryService.GetExternalId(invoiceToCompany.InvoiceId);

            // Any id at or below zero from either lookup counts as unresolved. For example, if the
            // company resolves to 42 but the invoice resolves to 0, the method logs and throws
            // before it creates or changes the target.
            if (wordPressCompanyId <= 0 || wordPressInvoiceId <= 0)
            {
                var ex = $"InvoiceToCompany is broken. CompanyId={invoiceToCompany.CompanyId}, InvoiceId={invoiceToCompany.InvoiceId}.";

                Logger.LogError(GetType().Name + ":" + ex);
                throw new ApplicationException(ex);
            }
            // Only new records get the Active status, so an existing record keeps whatever status
            // it already has.
            if (wordPressInvoiceToCompany == null)
            {
                wordPressInvoiceToCompany = new WordPressInvoiceToCompany
                                            {
                                                Status = WordPressStatus.Active
                                            };
            }

            wordPressInvoiceToCompany.CompanyId = wordPressCompanyId;
            wordPressInvoiceToCompany.InvoiceId = wordPressInvoiceId;

            // The timestamp is set to the current UTC time on every conversion, for new and
            // existing records alike.
            wordPressInvoiceToCompany.Timestamp = DateTime.UtcNow;

            return wordPressInvoiceToCompany;
        }

        #endregion

        #region Convert
        
        /// <summary>
        /// Inbound direction, mirroring the outbound one: both WordPress ids are mapped back to
        /// JalneLix Guids, and the target is created only if none is supplied.
        /// </summary>
        public InvoiceToCompany ConvertWordPressToJalneLix(
            WordPressInvoiceToCompany wordPressInvoiceToCompany, InvoiceToCompany invoiceToCompany = null)
        {
            var jalneLixCompanyId =
                _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressInvoiceToCompany.CompanyId);
            var jalneLixInvoiceId =
                _wordPressInvoiceHeaderPairRepositoryService.GetJalneLixId(wordPressInvoiceToCompany.InvoiceId);
            
            // Guid.Empty from either lookup counts as unresolved, and the link is rejected with a
            // logged ApplicationException.
            if (jalneLixInvoiceId == Guid.Empty || jalneLixCompanyId == Guid.Empty)
            {
                var ex = $"InvoiceToCompany is broken. CompanyId={wordPressInvoiceToCompany.CompanyId}, InvoiceId={wordPressInvoiceToCompany.InvoiceId}.";

                Logger.LogError(GetType().Name + ":" + ex);
                throw new ApplicationException(ex);
            }

            // Unlike the outbound path, a new InvoiceToCompany gets no status or timestamp here.
            // Only the two ids are assigned.
            if (invoiceToCompany == null)
            {
                invoiceToCompany = new InvoiceToCompany();
            }

            invoiceToCompany.InvoiceId = jalneLixInvoiceId;
            invoiceToCompany.CompanyId = jalneLixCompanyId;
            
            return invoiceToCompany;
        }

        /// <summary>
        /// SyncConfig is not read; the call forwards to ConvertWordPressToJalneLix with the
        /// optional target unchanged.
        /// </summary>
        public override InvoiceToCompany ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoiceToCompany externalEntity,
            InvoiceToCompany jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// SyncConfig is not read; the call forwards to the outbound converter, which may throw if
        /// either id cannot be mapped.
        /// </summary>
        public override WordPressInvoiceToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceToCompany jalneLixEntity,
            WordPressInvoiceToCompany externalEntity = null)
        {
            return ConvertInvoiceToCompanyToWordPressInvoiceToCompany(jalneLixEntity, externalEntity);
        }
        #endregion
    }
}
