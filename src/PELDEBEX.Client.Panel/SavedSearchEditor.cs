/*
 * Registers the saved-search editor module and tells the generic BaseEditor which form, show
 * wrapper, view model and create arguments it works with. A new saved search takes its name from
 * the create arguments' Title, its options and field widths from the current SearchConfig, and the
 * logged-in user as its creator. Editing fetches the stored entity by id from the server's
 * saved-search store and wraps it in a new view model.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    [ModuleAttribute("Search.Modules.Editor")]
    public class SavedSearchEditor : BaseEditor<ShowSavedSearch, FrmSavedSearch, SavedSearchViewModel, SavedSearch, CreateSavedSearchEventArgs>
    {
        public override string EntityName
        {
            get
            {
                return ItemName.SavedSearch;
            }
        }

        public override ItemType ItemType
        {
            get
            {
                return ItemType.SavedSearch;
            }
        }

        protected override ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.SavedSearch;
            }
        }

        public override SavedSearchViewModel OnCreatingViewModel(CreateSavedSearchEventArgs createEventArgs)
        {
            // Options and Layout are converted from the client's current search configuration, so
            // a new saved search starts with the settings in effect when it is created.
            SavedSearch entity = new SavedSearch
            {
                Name = createEventArgs.Title,
                Options = SearchUtils.ToSearchOption(SearchConfig.SearchOptions),
                Layout = SearchUtils.ToSearchLayout(SearchConfig.FieldWidths),
                CreatedBy = Global.Global.LoginUserId
            };
            return new SavedSearchViewModel(entity);
        }

        public override SavedSearchViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
            return new SavedSearchViewModel(ServerProvider.Server.SavedSearchDB.Get(idEventArgs.Id));
        }
    }
}
