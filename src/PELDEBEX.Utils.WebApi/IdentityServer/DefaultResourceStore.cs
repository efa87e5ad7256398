using IdentityServer4.Models;
using IdentityServer4.Stores;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
    /// <summary>
    ///     A default (empty) <see cref="IResourceStore"/>. It is indented for setting up
    ///     <see cref="DefaultResourceStore"/> on identity-server resource where resources has no need to store in database.
    /// </summary>
    public class DefaultResourceStore : IResourceStore
    {
        /// <summary>
        /// Every lookup is delegated to this service, and nothing is cached here.
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        ///     Create an instance of the <see cref="DefaultResourceStore"/> class.
        /// </summary>
        /// <param name="resourceService">The <see cref="IResourceService"/> instance.</param>
        public DefaultResourceStore(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        /// <inheridoc/>
        public async Task<IEnumerable<IdentityResource>> FindIdentityResourcesByScopeAsync(IEnumerable<string> scopeNames)
        {
            // Each lookup passes its arguments through unchanged, so the resource service alone
            // decides what comes back for empty or unknown scope names.
            return await _resourceService.FindIdentityResourcesByScopeAsync(scopeNames);
        }

        /// <inheridoc/>
        public async Task<IEnumerable<ApiResource>> FindApiResourcesByScopeAsync(IEnumerable<string> scopeNames)
        {
            return await _resourceService.FindApiResourcesByScopeAsync(scopeNames);
        }

        ///<inheridoc/>
        public async Task<ApiResource> FindApiResourceAsync(string name)
        {
            return await _resourceService.FindApiResourceAsync(name);
        }

        /// <inheridoc/>
        public async Task<Resources> GetAllResourcesAsync()
        {
            // Identity resources are fetched before API resources, one after the other, and both
            // results are wrapped in a single Resources object.
            var identity = await _resourceService.GetAllIdentityResource();
            var api = await _resourceService.GetAllApiResource();
            return new Resources(identity, api);
        }
    }
}
