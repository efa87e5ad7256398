/*
 * Provides waybill-to-contact sync headers, keyed by long, to the generic WordPress header base.
 * Loads are delegated to the JalneLix waybill-to-contact service, either by last-sync time or by a
 * list of ids. To describe a header, the waybill and contact ids it holds are translated into
 * JalneLix ids through their own header pair repositories.
 */
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillToContactHeaderService : WordPressEntityHeaderService<WordPressWaybillToContactSyncHeader>, IWordPressWaybillToContactHeaderService
    {
        private readonly IJalneLixWordPressWaybillToContactService _jalneLixWordPressWaybillToContactService;
        private readonly IWordPressWaybillHeaderPairRepositoryService _wordPressWaybillHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressWaybillToContactHeaderService(
            IJalneLixWordPressWaybillToContactService jalneLixWordPressWaybillToContactService
            , IWordPressWaybillHeaderPairRepositoryService wordPressWaybillHeaderPairRepositoryService
            , IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService
        )
        {
            _jalneLixWordPressWaybillToContactService = jalneLixWordPressWaybillToContactService;
            _wordPressWaybillHeaderPairRepositoryService = wordPressWaybillHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressWaybillToContactSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return _jalneLixWordPressWaybillToContactService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressWaybillToContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressWaybillToContactService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Builds a single distinction string from the translated ids; for example, if the lookups
        /// return A for the waybill and B for the contact, the text reads "Waybill Id: A, Contact
        /// Id: B".
        /// </summary>
        public override IList<string> GetDistinctions(WordPressWaybillToContactSyncHeader entityHeader)
        {
            // Each id is mapped through its own pair repository, the contact lookup running before
            // the waybill one even though the text lists the waybill first; whatever a lookup
            // returns is interpolated as is.
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(entityHeader.ContactId);
            var waybillId = _wordPressWaybillHeaderPairRepositoryService.GetJalneLixId(entityHeader.WaybillId);

            var distinction = $"Waybill Id: {waybillId}, Contact Id: {contactId}";

            return new List<string> { distinction };
        }
    }
}
