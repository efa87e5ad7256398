/*
 * Implements IdentityServer's persisted grant store by forwarding each call, with its arguments
 * unchanged, to the injected grant service. Storing a grant maps to the service's add method.
 */
using IdentityServer4.Models;
using IdentityServer4.Stores;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
	public class DefaultPersistedGrantStore : IPersistedGrantStore
	{
		private readonly IPersistedGrantService mPersistedGrantService;

		public DefaultPersistedGrantStore(IPersistedGrantService persistedGrantService)
		{
			mPersistedGrantService = persistedGrantService;
		}

		public Task StoreAsync(PersistedGrant grant)
		{
			return mPersistedGrantService.AddAsync(grant);
		}

		public Task<PersistedGrant> GetAsync(string key)
		{
			return mPersistedGrantService.GetAsync(key);
		}

		/// <summary>
		/// Returns whatever the service yields for the subject, with no filtering here.
		/// </summary>
		public Task<IEnumerable<PersistedGrant>> GetAllAsync(string subjectId)
		{
			return mPersistedGrantService.GetAllAsync(subjectId);
		}

		public Task RemoveAsync(string key)
		{
			return mPersistedGrantService.RemoveAsync(key);
		}

		public async Task RemoveAllAsync(string subjectId, string clientId)
		{
			await mPersistedGrantService.RemoveAllAsync(subjectId, clientId);
		}

		/// <summary>
		/// Narrows the removal to grants of the given type, as well as matching subject and client.
		/// </summary>
		public async Task RemoveAllAsync(string subjectId, string clientId, string type)
		{
			await mPersistedGrantService.RemoveAllAsync(subjectId, clientId, type);
		}
	}
}
