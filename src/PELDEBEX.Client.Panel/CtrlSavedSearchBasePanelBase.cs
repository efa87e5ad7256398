/*
 * Closes the generic list panel over the saved-search view model, rows and entities.
 */
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlSavedSearchBasePanelBase : CtrlBasePanel<SavedSearchListViewModel, SavedSearchListView, SavedSearch>
    {
    }
}
