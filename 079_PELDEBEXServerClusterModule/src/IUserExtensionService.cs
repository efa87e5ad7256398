using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Dynamic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Core.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IUserExtensionService
    {
        /// <summary>
        /// An ILookup lets one extension map to several user ids, and an unknown key yields an
        /// empty sequence rather than an exception.
        /// </summary>
        ILookup<string, Guid> LoadAllExtensions();
    }
}
