using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using Spring.Context.Attributes;
using Spring.Stereotype;
using RestSharp;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectToCategoryService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectToCategoryService : IWordPressEntityService<WordPressProjectToCategory>
    {
    }
}
