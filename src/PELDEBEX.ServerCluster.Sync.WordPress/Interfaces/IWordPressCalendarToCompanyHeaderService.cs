using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanyHeaderService : IWordPressEntitySyncHeaderService<WordPressCalendarToCompanySyncHeader>
    {
    }
}
