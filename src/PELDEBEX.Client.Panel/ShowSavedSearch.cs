/*
 * Binds the saved-search form and view model into the generic ShowEntity type and adds no members.
 */
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class ShowSavedSearch : ShowEntity<FrmSavedSearch, SavedSearchViewModel>
    {
    }
}
