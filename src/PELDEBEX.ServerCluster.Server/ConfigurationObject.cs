using System;
using Microsoft.Extensions.Configuration;
using PELDEBEX.Utils.Common;
using Spring.Objects.Factory;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// Hands the server's settings (GlobalConfiguration.Configuration) to the objects of objects.xml that take an
    /// IConfiguration.
    /// </summary>
    public class ConfigurationObject : IFactoryObject
    {
        public object GetObject() => GlobalConfiguration.Configuration;

        public Type ObjectType => typeof(IConfiguration);
    }
}
