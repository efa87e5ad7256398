/*
 * Adapts IdentityServer's asynchronous persisted-grant store to the synchronous persisted grant
 * service. Each method makes exactly one service call and returns its result, or completion, as an
 * already finished Task. IdentityServer saves, reads and deletes its stored grants through here,
 * either by key or by subject and client.
 */
using System.Collections.Generic;
using IdentityServer4.Models;
using IdentityServer4.Stores;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Core
{
    public class JalneLixPersistedGrantStore : IPersistedGrantStore
    {
        #region Properties

        private readonly IJalneLixPersistedGrantService _jalneLixPersistedGrantService;

        #endregion

        #region Method

        public JalneLixPersistedGrantStore(IJalneLixPersistedGrantService jalneLixPersistedGrantService)
        {
            _jalneLixPersistedGrantService = jalneLixPersistedGrantService;
        }

        public Task StoreAsync(PersistedGrant grant)
        {
            // The work runs synchronously on the caller's thread, so an exception from the service
            // is thrown directly and not returned inside a faulted Task.
            _jalneLixPersistedGrantService.Add(grant);
            return Task.CompletedTask;
        }

        public Task<PersistedGrant> GetAsync(string key)
        {
            return Task.FromResult(_jalneLixPersistedGrantService.Get(key));
        }

        public Task<IEnumerable<PersistedGrant>> GetAllAsync(string subjectId)
        {
            return Task.FromResult(_jalneLixPersistedGrantService.GetAll(subjectId));
        }

        public Task RemoveAsync(string key)
        {
            _jalneLixPersistedGrantService.Remove(key);
            return Task.CompletedTask;
        }

        public Task RemoveAllAsync(string subjectId, string clientId)
        {
            _jalneLixPersistedGrantService.RemoveAll(subjectId, clientId);
            return Task.CompletedTask;
        }

        /// <summary>
        /// This overload narrows the removal by grant type as well as by subject and client.
        /// </summary>
        public Task RemoveAllAsync(string subjectId, string clientId, string type)
        {
            _jalneLixPersistedGrantService.RemoveAll(subjectId, clientId, type);
            return Task.CompletedTask;
        }

        #endregion
    }
}
