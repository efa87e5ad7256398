/*
 * Extends the generic TaskTemplateList object service with a parameterless loader that returns
 * list-view rows.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskTemplateListService : IObjectService<TaskTemplateList>
    {
        IList<TaskTemplateListListView> LoadAllListView();
    }
}
