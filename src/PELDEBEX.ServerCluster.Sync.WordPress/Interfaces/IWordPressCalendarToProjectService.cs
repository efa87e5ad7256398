using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToProjectService : IWordPressEntityService<WordPressCalendarToProject>
    {
    }
}
