/*
 * Binds the generic previewer base to saved-search rows and entities.
 */
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlSavedSearchPreviewerBase : CtrlBasePreviewer<SavedSearchListView, SavedSearch>
    {
    }
}
