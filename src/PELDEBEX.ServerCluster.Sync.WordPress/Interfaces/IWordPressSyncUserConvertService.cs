using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressUserConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncUserConvertService : ISyncEntityConvertService<long, SystemUser, WordPressUser>
    {
        SystemUser ConvertWordPressToJalneLix(WordPressUser wordPressUser, SystemUser jalneLixUser = null);
    }
}
