/*
 * Supplies WordPress-side sync headers for task-to-contact links, keyed by long WordPress id.
 * Loads go through the JalneLix-WordPress task-to-contact service, either for everything changed
 * since a time or for a given id list. Each header's distinction key is built after translating
 * its WordPress task and contact ids back to JalneLix Guids. This lets the key be compared with
 * keys from the JalneLix header service.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactHeaderService : WordPressEntityHeaderService<WordPressTaskToContactSyncHeader>,
        IWordPressTaskToContactHeaderService
    {
        private readonly IJalneLixWordPressTaskToContactService _jalneLixWordPressTaskToContactService;
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressTaskToContactHeaderService(
            IJalneLixWordPressTaskToContactService jalneLixWordPressTaskToContactService,
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _jalneLixWordPressTaskToContactService = jalneLixWordPressTaskToContactService;
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        public override IDictionary<long, WordPressTaskToContactSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTaskToContactService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskToContactSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskToContactService.LoadAllHeader(idList);
        }

        /// <summary>
        /// This method makes two repository lookups per header. The contact is resolved first, but
        /// the key puts the task first to match the JalneLix side. For example, WordPress task 42
        /// and contact 7 might map to Guids T and C, giving "T|C". No check is made here for an
        /// unmapped id; the key simply holds whatever the lookup returned.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTaskToContactSyncHeader entityHeader)
        {
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(entityHeader.ContactId);
            var taskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(entityHeader.TaskId);

            string key = $"{taskId}|{contactId}";

            return new List<string>() { key };
        }
    }
}
