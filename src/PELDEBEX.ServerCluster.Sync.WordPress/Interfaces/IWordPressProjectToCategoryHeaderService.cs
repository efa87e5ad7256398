using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectToCategoryHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectToCategoryHeaderService : IWordPressEntitySyncHeaderService<WordPressProjectToCategorySyncHeader>
    {
    }
}
