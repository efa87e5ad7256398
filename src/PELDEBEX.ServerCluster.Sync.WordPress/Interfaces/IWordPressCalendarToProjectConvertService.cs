using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToProjectConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToProjectConvertService : ISyncEntityConvertService<long, ItemRelation, WordPressCalendarToProject>
    {
    }
}
