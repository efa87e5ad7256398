using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi.Hubs
{
    /// <summary>
    ///     Providing factory or container of <see cref="IHubProvider"/> instances.
    /// </summary>
    public class HubProvidersFactory : IHubProvidersFactory
    {
        private readonly IList<IHubProvider> _hubProviders;

        /// <summary>
        ///     Create an instance of <see cref="HubProvidersFactory"/> class.
        /// </summary>
        /// <param name="hubProviders">The <see cref="IHubProvider"/> instances.</param>
        public HubProvidersFactory(IList<IHubProvider> hubProviders)
        {
            // The list is held as given rather than copied, so later changes to it show up in
            // every load.
            _hubProviders = hubProviders;
        }
        ///<inheridoc/>
        public IEnumerable<IHubProvider> LoadAllHubProviders()
        {
            // This returns the same list instance every time, so callers share it.
            return _hubProviders;
        }

    }
}
