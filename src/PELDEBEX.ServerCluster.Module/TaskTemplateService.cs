/*
 * Finds the task templates that apply to a project type. It first builds a query of template ids
 * from auto-item records whose item type is Task, and then loads the templates whose ids appear in
 * it. The constructor keeps the template DAO for the final lookup and the auto-item DAO for the id
 * query. The id query is never run on its own; it is passed into the template query's Contains.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// TaskTemplateService
    /// </summary>
    public class TaskTemplateService : ObjectService<TaskTemplate>, ITaskTemplateService
    {
        /// <summary>
        /// ProjectAutoItemDao
        /// </summary>
        private readonly IProjectAutoItemDao ProjectAutoItemDao;
        /// <summary>
        /// TaskTemplateDao
        /// </summary>
        private readonly ITaskTemplateDao _taskTemplateDao;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskTemplateDao"></param>
        public TaskTemplateService(ITaskTemplateDao taskTemplateDao, IProjectAutoItemDao projectAutoItemDao)
            : base(taskTemplateDao)
        {
            this._taskTemplateDao = taskTemplateDao;
            ProjectAutoItemDao = projectAutoItemDao;
        }

        /// <summary>
        /// 根据项目类型的ID查找对应类型的任务模板
        /// </summary>
        /// <param name="projectTypeId">项目类型ID</param>
        /// <returns></returns>
        [Transaction(ReadOnly = true)]
        public IList<TaskTemplate> LoadAllByProjectTypeId(Guid projectTypeId)
        {
            // A new Guid() equals Guid.Empty. It serves both as the "no project type" argument and
            // as a meta type id that is matched alongside the requested type.
            Guid emptyProjectTypeId = new Guid();
            IQueryable<Guid> taskTemplateIds;
            if (projectTypeId != emptyProjectTypeId)
            {
                // For a given type, a task item qualifies if it is tagged with that type, tagged
                // with the empty id, or has no meta types at all; an item tagged only with some
                // other type is excluded.
                taskTemplateIds = ProjectAutoItemDao.GetQuery()
            .Where(p => (p.MetaTypes.Any(m => m.Id == projectTypeId)
                || p.MetaTypes.Any(m => m.Id == emptyProjectTypeId)
                || p.MetaTypes.Count == 0)
                && (int)p.ItemType == (int)ItemType.Task)
            .Select(p => p.ItemId);
            }
            else
            {
                // With no type given, only task items that have no meta types qualify; items
                // tagged with the empty id are not included in this branch.
                taskTemplateIds = ProjectAutoItemDao.GetQuery()
            .Where(p => (int)p.ItemType == (int)ItemType.Task
                && p.MetaTypes.Count == 0
                )
            .Select(p => p.ItemId);
            }
            // The filter runs over templates, so an id listed by several auto items still yields
            // that template once.
            return _taskTemplateDao.GetQuery()
            .Where(p => taskTemplateIds.Contains(p.Id))
            .ToList();
        }
    }
}
