using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToCompanyConvertService : ISyncEntityConvertService<long, Relation.ItemRelation, WordPressCalendarToCompany>
    {
    }
}
