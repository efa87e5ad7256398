/*
 * Holds IdentityServer's resource definitions in memory: the standard openid and profile identity
 * resources, plus two API resources named by IdentityServerConfig scopes. The constructor fills
 * both dictionaries, and the lookups by scope, by API name and the full listing only read them.
 */
using System;
using System.Collections.Generic;
using IdentityServer4.Models;
using IdentityServer4.Stores;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Linq;

namespace PELDEBEX.ServerCluster.Core
{
    public class JalneLixResourceStore : IResourceStore
    {
        #region Properties

        private readonly IDictionary<string, IdentityResource> _identityResources;
        private readonly IDictionary<string, ApiResource> _apiResources;

        #endregion

        #region Method

        public JalneLixResourceStore()
        {
            //Khởi tạo các scope
            _identityResources = new Dictionary<string, IdentityResource>(StringComparer.OrdinalIgnoreCase);
            // The identity dictionary above compares names case-insensitively, so "OpenId" also
            // finds this resource.
            var openid = new IdentityResources.OpenId();
            _identityResources.Add(openid.Name, openid);

            var profile = new IdentityResources.Profile();
            _identityResources.Add(profile.Name, profile);

            // Uses the default case-sensitive comparer, unlike identity resources, so
            // FindApiResourceAsync needs the exact name.
            _apiResources = new Dictionary<string, ApiResource>();

            string name = IdentityServerConfig.Scopes.FloApi.Name;
            // The single-name ApiResource constructor also creates one scope with the same name,
            // and that scope is what FindApiResourcesByScopeAsync matches.
            _apiResources.Add(name, new ApiResource(name));

            name = IdentityServerConfig.Scopes.Fantasy.Name;
            _apiResources.Add(name, new ApiResource(name));
        }

        public Task<IEnumerable<IdentityResource>> FindIdentityResourcesByScopeAsync(IEnumerable<string> scopeNames)
        {
            IList<IdentityResource> resources = new List<IdentityResource>();
            if (scopeNames != null)
            {
                foreach (var name in scopeNames)
                {
                    // Requested names with no matching identity resource are skipped, so the
                    // result lists only known resources.
                    if (_identityResources.TryGetValue(name, out IdentityResource resource))
                    {
                        resources.Add(resource);
                    }
                }
            }
            return Task.FromResult(resources.AsEnumerable());
        }

        public Task<IEnumerable<ApiResource>> FindApiResourcesByScopeAsync(IEnumerable<string> scopeNames)
        {
            IEnumerable<ApiResource> resources = new List<ApiResource>();

            if (scopeNames != null)
            {
                // An API resource is returned only when every one of its scopes was requested. For
                // example, requesting "openid" plus the FloApi name returns only the FloApi
                // resource, because its single scope is present. Repeated names collapse in the
                // set.
                var scopes = new HashSet<string>(scopeNames);
                resources = _apiResources.Values
                    .Where(api =>
                    {
                        foreach (var scope in api.Scopes)
                        {
                            if (!scopes.Contains(scope.Name))
                                return false;
                        }
                        return true;
                    })
                    .ToList();
            }

            // When scopeNames is null, the result is an empty list and not null.
            return Task.FromResult(resources);
        }

        public Task<ApiResource> FindApiResourceAsync(string name)
        {
            // A blank name returns null before the dictionary is consulted, because the dictionary
            // would throw on a null key.
            if (string.IsNullOrWhiteSpace(name))
            {
                return Task.FromResult(default(ApiResource));
            }

            _apiResources.TryGetValue(name, out ApiResource api);
            return Task.FromResult(api);
        }

        public Task<Resources> GetAllResourcesAsync()
        {
            // Returns every registered identity and API resource with no filtering.
            return Task.FromResult(new Resources(
                _identityResources.Values,
                _apiResources.Values));
        }

        #endregion
    }
}
