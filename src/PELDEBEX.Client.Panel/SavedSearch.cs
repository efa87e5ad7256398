/*
 * View models for saved searches: a list view model built from a server list response of
 * saved-search rows, and an editor view model whose title is the entity's name, or null without
 * one.
 */
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    public class SavedSearchListViewModel : ListViewModelBase<SavedSearchListView>
    {
        public SavedSearchListViewModel(ListResponse<SavedSearchListView> listViews) : base(listViews) { }
    }

    /// <summary>A saved search in its editor, titled by its name.</summary>
    [DataContract]
    public class SavedSearchViewModel : ViewModelBase<SavedSearch>
    {
        public SavedSearchViewModel(SavedSearch savedSearch) : base(savedSearch) { }

        public override string Title => Entity?.Name;
    }
}
