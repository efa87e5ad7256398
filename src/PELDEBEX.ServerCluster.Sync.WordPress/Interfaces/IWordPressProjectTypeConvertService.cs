using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectTypeConvertService : ISyncEntityConvertService<long, ProjectType, WordPressProjectType>
    {
        WordPressProjectType ConvertProjectTypeToWordPressProjectType(ProjectType projectType, WordPressProjectType wordPressProjectType = null);
        ProjectType ConvertWordPressToJalneLix(WordPressProjectType wordPressProjectType, ProjectType projectType = null);
    }
}
