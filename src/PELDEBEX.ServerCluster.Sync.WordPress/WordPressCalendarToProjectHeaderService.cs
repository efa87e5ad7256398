/*
 * Supplies sync headers for WordPress calendar-to-project links, plus the distinction queries used
 * to match them with JalneLix item relations. Header loading, either by id list or by last sync
 * time, is delegated to the JalneLix WordPress calendar-to-project service. Distinctions first
 * turn the header's WordPress calendar and project ids into JalneLix Guids through the two
 * header-pair repositories.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectHeaderService : WordPressEntityHeaderService<WordPressCalendarToProjectSyncHeader>, IWordPressCalendarToProjectHeaderService
    {
        private readonly IJalneLixWordPressCalendarToProjectService _jalneLixWordPressCalendarToProjectService;

        private readonly IWordPressCalendarHeaderPairRepositoryService _wordPressCalendarHeaderPairRepositoryService;

        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        public WordPressCalendarToProjectHeaderService(IJalneLixWordPressCalendarToProjectService jalneLixWordPressCalendarToProjectService,
         IWordPressCalendarHeaderPairRepositoryService wordPressCalendarHeaderPairRepositoryService,
         IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _jalneLixWordPressCalendarToProjectService = jalneLixWordPressCalendarToProjectService;
            _wordPressCalendarHeaderPairRepositoryService = wordPressCalendarHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// Loads headers for the given ids only, returned in a dictionary keyed by long id.
        /// </summary>
        public override IDictionary<long, WordPressCalendarToProjectSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressCalendarToProjectService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Builds one filter string that matches the relation in either orientation. A relation
        /// stored with calendar and project swapped between l_iId and l_iProjectId is still found.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressCalendarToProjectSyncHeader externalSyncHeader)
        {
            Guid calendarJalneLixId = _wordPressCalendarHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CalendarId);
            Guid projectJalneLixId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.ProjectId);

            string distinctItemRelationQuery =
                $"(l_iId = '{calendarJalneLixId}' AND l_iProjectId = '{projectJalneLixId}') OR (l_iId = '{projectJalneLixId}' AND l_iProjectId = '{calendarJalneLixId}')";

            return new List<string> {distinctItemRelationQuery};
        }

        /// <summary>
        /// Loads headers changed since lastSync; the delegated service does the time comparison.
        /// </summary>
        public override IDictionary<long, WordPressCalendarToProjectSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressCalendarToProjectService.LoadAllHeader(lastSync);
        }
    }
}
