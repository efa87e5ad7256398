/*
 * Declares the two-way conversion contract between ProjectProperty and WordPressProjectPriority,
 * adding one named method per direction to the long-keyed ISyncEntityConvertService.
 */
using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.Impl;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectPriorityConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectPriorityConvertService : ISyncEntityConvertService<long, ProjectProperty, WordPressProjectPriority>
    {
        /// <summary>
        /// Takes an optional existing WordPressProjectPriority as target, defaulting to null.
        /// </summary>
        WordPressProjectPriority ConvertProjectPriorityToWordPressProjectPriority(ProjectProperty projectPriority, WordPressProjectPriority wordPressProjectPriority = null);
        /// <summary>
        /// The reverse direction, with an optional ProjectProperty target defaulting to null.
        /// </summary>
        ProjectProperty ConvertWordPressToJalneLix(WordPressProjectPriority wordPressProjectPriority, ProjectProperty projectPriority = null);
    }
}
