/*
 * Returns an ILookup from extension string to user Guids, so one extension can map to several
 * users and a missing key yields an empty sequence.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IUserExtensionService
    {
        ILookup<string, Guid> LoadAllExtensions();
    }
}
