/*
 * Exposes saving, updating and deleting saved searches over HTTP. Each action passes its request
 * straight to the injected service, and POST and PUT wrap the service's result in a ListResponse.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchController : ControllerBase
    {
        private readonly ISavedSearchService _savedSearchService;

        public SavedSearchController(ISavedSearchService savedSearchService)
        {
            _savedSearchService = savedSearchService;
        }

        /// <summary>
        /// All three actions share the action name Default, so the HTTP verb alone picks which one
        /// runs.
        /// </summary>
        [ActionName("Default")]
        [HttpPost]
        public ListResponse<SavedSearch> Post([FromBody]SavedSearch value)
        {
            return new ListResponse<SavedSearch>(_savedSearchService.Save(value));
        }

        [ActionName("Default")]
        [HttpPut]
        public ListResponse<SavedSearch> Put([FromBody]SavedSearch value)
        {
            return new ListResponse<SavedSearch>(_savedSearchService.Update(value));
        }

        [ActionName("Default")]
        [HttpDelete]
        public void Delete(Guid id)
        {
            _savedSearchService.Delete(id);
        }
    }
}
