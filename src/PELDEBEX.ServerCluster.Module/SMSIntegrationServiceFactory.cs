/*
 * Indexes every injected SMS integration service by its ProviderName, so callers can list the
 * registered names or fetch one service by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSIntegrationServiceFactory : ISMSIntegrationServiceFactory
    {
        private readonly IDictionary<string, ISMSIntegrationService> _smsIntegrationServiceDictionary;

        public SMSIntegrationServiceFactory(IList<ISMSIntegrationService> smsIntegrationServices)
        {
            // ToDictionary throws ArgumentException if two services report the same ProviderName,
            // so construction fails on duplicates.
            _smsIntegrationServiceDictionary =
                smsIntegrationServices.ToDictionary(m => m.ProviderName);
        }

        public IList<string> LoadAllNames()
        {
            return _smsIntegrationServiceDictionary.Keys.ToList();
        }

        public ISMSIntegrationService Get(string providerName)
        {
            // The lookup is exact and case-sensitive under the default string comparer, and a miss
            // falls through to the exception below.
            if (_smsIntegrationServiceDictionary.TryGetValue(providerName, out ISMSIntegrationService smsIntegrationService))
            {
                return smsIntegrationService;
            }

            throw new ApplicationException("SMS Integration Service with provider name: " + providerName + "cannot be found.");
        }
    }
}
