/*
 * Persists SavedSearchHistory records through the ObjectHistoryDao base, adding no members.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchHistoryDao : ObjectHistoryDao<SavedSearchHistory>, ISavedSearchHistoryDao
    {
    }
}
