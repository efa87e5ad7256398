using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Entity service with all access methods for opportunity custom field headers.
    /// </summary>
    public class WordPressOpportunityCustomFieldHeaderService : WordPressEntityHeaderService<WordPressOpportunityCustomFieldSyncHeader>, IWordPressOpportunityCustomFieldHeaderService
    {
        private readonly IJalneLixWordPressOpportunityCustomFieldService _jalneLixWordPressOpportunityCustomFieldService;

        public WordPressOpportunityCustomFieldHeaderService(IJalneLixWordPressOpportunityCustomFieldService jalneLixWordPressOpportunityCustomFieldService)
        {
            _jalneLixWordPressOpportunityCustomFieldService = jalneLixWordPressOpportunityCustomFieldService;
        }

        /// <summary>
        /// Loads the WordPress side's headers changed since the last sync, keyed by the WordPress
        /// field id.
        /// </summary>
        public override IDictionary<long, WordPressOpportunityCustomFieldSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {

            return _jalneLixWordPressOpportunityCustomFieldService.LoadAllHeader(lastSync);
        }

        /// <summary>
        /// Same as the time-based load, but limited to the given WordPress ids.
        /// </summary>
        public override IDictionary<long, WordPressOpportunityCustomFieldSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressOpportunityCustomFieldService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The single distinction is the field name, so the WordPress side and the JalneLix side can
        /// be paired by name when no stored pair exists yet.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressOpportunityCustomFieldSyncHeader entityHeader)
        {

            var stringList = new List<string>
            {
                entityHeader.Name

            };
            return stringList;
        }
    }
}
