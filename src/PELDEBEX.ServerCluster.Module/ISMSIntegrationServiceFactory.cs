/*
 * Lists provider names and gets an ISMSIntegrationService for one of them by name.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSIntegrationServiceFactory
    {
        IList<String> LoadAllNames();
        ISMSIntegrationService Get(string providerName);
    }
}
