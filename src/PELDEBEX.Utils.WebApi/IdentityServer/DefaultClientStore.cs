/*
 * Answers IdentityServer client lookups by passing the client id to the injected client service
 * and returning its task unchanged.
 */
using IdentityServer4.Models;
using IdentityServer4.Stores;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
	public class DefaultClientStore : IClientStore
	{
		private readonly IClientService mClientService;

		public DefaultClientStore(IClientService clientService)
		{
			mClientService = clientService;
		}

		public Task<Client> FindClientByIdAsync(string clientId)
		{
			return mClientService.GetClientByClientId(clientId);
		}
	}
}
