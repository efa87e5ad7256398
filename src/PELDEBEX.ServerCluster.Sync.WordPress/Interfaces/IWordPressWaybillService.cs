using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using Newtonsoft.Json;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillService : IWordPressEntityService<WordPressWaybill>
    {
    }
}
