/*
 * Extends the generic header service for ProjectSyncHeader with two ways to load a user's sync
 * headers, each keyed by Guid.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectSyncHeaderService : IEntityHeaderService<ProjectSyncHeader>
    {
        /// <summary>
        /// The caller's expression maps each Project into a header of type T.
        /// </summary>
        IDictionary<Guid, T> LoadAll<T>(Guid userId, DateTime lastSyncedDateTime, Expression<Func<Project, T>> expression) where T : SyncHeader<Guid>;
        /// <summary>
        /// Uses the same mapping, but picks projects from an explicit id list instead of a date.
        /// </summary>
        IDictionary<Guid, T> LoadAll<T>(Guid userId, IList<Guid> idList, Expression<Func<Project, T>> expression) where T : SyncHeader<Guid>;
    }
}
