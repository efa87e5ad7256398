/*
 * Decides whether a task type is still referenced by any task, on top of the inherited
 * property-object service behaviour, and pairs that service with a proxy that passes it to its
 * base along with an object message service. The task data accessor is held beside the task-type
 * accessor handed to the base.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单类型服务
    /// </summary>
    public class TaskTypeService : PropertyObjectService<TaskType>, ITaskTypeService
    {
        /// <summary>
        /// 工单数据访问器
        /// </summary>
        private readonly ITaskDao taskDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskTypeDao">工单类型数据访问器</param>
        /// <param name="taskDao">工单数据访问器</param>
        public TaskTypeService(ITaskTypeDao taskTypeDao, ITaskDao taskDao)
            : base(taskTypeDao)
        {
            // Kept only for IsUsed, which searches tasks rather than task types.
            this.taskDao = taskDao;
        }

        /// <summary>
        /// 确定对象是否已经使用
        /// </summary>
        /// <param name="id">对象标识</param>
        /// <returns>已使用返回真，否则返回假</returns>
        public override bool IsUsed(Guid id)
        {
            // An empty id short-circuits to false without running a query.
            if (id == Guid.Empty)
                return false;

            // One task whose Type has this id is enough to count as used.
            return taskDao.GetQuery().Any(x => x.Type.Id == id);
        }
    }

    /// <summary>
    /// 工单类型服务代理
    /// </summary>
    public class TaskTypeServiceProxy : PropertyObjectServiceProxy<TaskType, ITaskTypeService, IObjectMessageService>, ITaskTypeService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskTypeService">工单类型服务</param>
        /// <param name="objectMessageService">对象消息服务</param>
        public TaskTypeServiceProxy(ITaskTypeService taskTypeService, IObjectMessageService objectMessageService)
            : base(taskTypeService, objectMessageService)
        { }
    }
}
