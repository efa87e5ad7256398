/*
 * Indexes OAuth services by the provider each one reports, then resolves a service per provider on
 * request, throwing when none matches.
 */
namespace PELDEBEX.Client.WebApp
{
    using System;
    using System.Collections.Generic;

    public class ThirdPartyOauthServiceProvider : IThirdPartyOauthServiceProvider
    {
        private readonly IDictionary<ThirdPartyProvider, IThirdPartyOauthService> _providerServiceMap;

        public ThirdPartyOauthServiceProvider(IList<IThirdPartyOauthService> thirdPartyOauthServices)
        {
            _providerServiceMap = new Dictionary<ThirdPartyProvider, IThirdPartyOauthService>();
            foreach(var service in thirdPartyOauthServices)
            {
                // Indexer assignment, so a later service with the same provider replaces an
                // earlier one instead of throwing.
                _providerServiceMap[service.ThirdPartyProvider] = service;
            }
        }

        public IThirdPartyOauthService GetThirdPartyOauthService(ThirdPartyProvider thirdPartyProvider)
        {
            IThirdPartyOauthService service;
            _providerServiceMap.TryGetValue(thirdPartyProvider, out service);
            // TryGetValue leaves service null on a missing key, which is turned into this
            // exception.
            if(service == null)
            {
                throw new ArgumentOutOfRangeException($"Can't get ThirdPartyOauthService from Provider {thirdPartyProvider}.");
            }
            return service;
        }
    }
}
