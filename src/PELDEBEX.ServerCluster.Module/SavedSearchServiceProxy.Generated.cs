/*
 * Implements ISavedSearchService by deriving from the generic entity service proxy, typed for
 * SavedSearch and its list view.
 */
using Microsoft.AspNetCore.Http;

using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;


namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchServiceProxy : EntityServiceProxy<SavedSearch, SavedSearchListView, ISavedSearchService, ISavedSearchMessageService>, ISavedSearchService
    {

        /// <summary>
        /// Both injected services pass straight to the base constructor; this class adds no state
        /// or logic.
        /// </summary>
        public SavedSearchServiceProxy(ISavedSearchService savedSearchService,ISavedSearchMessageService savedSearchMessageService)
            : base(savedSearchService,savedSearchMessageService)
        {
        }

     }
}
