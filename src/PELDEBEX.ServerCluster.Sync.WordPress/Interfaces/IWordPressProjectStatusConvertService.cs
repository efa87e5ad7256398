using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectStatusConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectStatusConvertService : ISyncEntityConvertService<long, ProjectProperty, WordPressProjectStatus>
    {
        WordPressProjectStatus ConvertProjectStatusToWordPressProjectStatus(ProjectProperty projectStatus, WordPressProjectStatus wordPressProjectStatus = null);
        ProjectProperty ConvertWordPressToJalneLix(WordPressProjectStatus wordPressProjectStatus, ProjectProperty projectStatus = null);
    }
}
