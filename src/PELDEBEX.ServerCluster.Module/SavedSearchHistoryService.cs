/*
 * Service for SavedSearchHistory records that adds nothing itself; it hands the injected history
 * DAO to the ObjectHistoryService base, which does the work.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchHistoryService : ObjectHistoryService<SavedSearchHistory>, ISavedSearchHistoryService
    {
        public SavedSearchHistoryService(ISavedSearchHistoryDao savedSearchHistoryDao) : base(savedSearchHistoryDao)
        {
        }
    }
}
