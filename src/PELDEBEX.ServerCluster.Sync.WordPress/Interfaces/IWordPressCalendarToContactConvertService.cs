using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToContactConvertService : ISyncEntityConvertService<long, ItemRelation, WordPressCalendarToContact>
    {
    }
}
