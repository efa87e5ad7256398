/*
 * Declares a contract that builds tasks from a task template list for parent entities of one
 * EntityType.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ITaskTemplateListBuildService
    {
        IList<Task> CreateTasks(Guid taskTemplateListId,
            EntityType parentEntityType, IList<Guid> parentEntityIds);
    }
}
