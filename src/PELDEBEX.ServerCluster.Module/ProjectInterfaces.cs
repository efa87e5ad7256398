/*
 * Declares the data-access and history-service interfaces for projects, project statuses, project
 * types and auto items, each narrowing a generic base interface to one row type and adding no
 * members of its own. Constructors such as ProjectService's and ProjectTypeHistoryService's take
 * them by these names. The category sync header service is the one exception, with two LoadAll
 * overloads that ProjectToCategorySyncHeaderService answers from entity relations.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Reflection;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectAutoItemDao : IObjectDao<ProjectAutoItem>
    {
    }

    public interface IProjectAutoItemHistoryDao : IObjectHistoryDao<ProjectAutoItemHistory>
    {
    }

    public interface IProjectAutoItemHistoryService : IObjectHistoryService<ProjectAutoItemHistory>
    {
    }

    public interface IProjectAutoItemToTypeDao : IObjectDao<ProjectAutoItemToType>
    {
    }

    public interface IProjectAutoItemToTypeHistoryDao : IObjectHistoryDao<ProjectAutoItemToTypeHistory>
    {
    }

    public interface IProjectAutoItemToTypeHistoryService : IObjectHistoryService<ProjectAutoItemToTypeHistory>
    {
    }

    /// <summary>
    /// ProjectService passes this DAO to its EntityService base and queries it for projects that
    /// are not removed, matched by exact name.
    /// </summary>
    public interface IProjectDao : IEntityDao<Project>
    {
    }

    public interface IProjectHistoryDao : IObjectHistoryDao<ProjectHistory>
    {
    }

    public interface IProjectHistoryService : IObjectHistoryService<ProjectHistory>
    {
    }

    public interface IProjectStatusDao : IObjectDao<ProjectStatus>
    {
    }

    public interface IProjectStatusHistoryDao : IObjectHistoryDao<ProjectStatusHistory>
    {
    }

    public interface IProjectToCategorySyncHeaderService : PELDEBEX.ServerCluster.Object.IObjectHeaderService<ProjectToCategorySyncHeader>
    {
        /// <summary>
        /// Returns category-to-project link headers stamped at or after the given time, keyed by
        /// relation id, with removed links included.
        /// </summary>
        System.Collections.Generic.IDictionary<Guid, ProjectToCategorySyncHeader> LoadAll(DateTime lastSyncedDateTime);
        /// <summary>
        /// Looks the given relation ids up in batches of 2000; ids that are not category-to-project
        /// links are absent from the result.
        /// </summary>
        System.Collections.Generic.IDictionary<Guid, ProjectToCategorySyncHeader> LoadAll(IList<Guid> idList);
    }

    public interface IProjectTypeDao : IObjectDao<ProjectType>
    {
    }

    public interface IProjectTypeHistoryDao : IObjectHistoryDao<ProjectTypeHistory>
    {
    }

    public interface IProjectTypeHistoryService : IObjectHistoryService<ProjectTypeHistory>
    {
    }
}
