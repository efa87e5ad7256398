namespace PELDEBEX.ServerCluster.Module
{
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// TaskToContactHistoryService
    /// </summary>
    public class TaskToContactHistoryService : ObjectHistoryService<TaskToContactHistory>, ITaskToContactHistoryService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskToContactHistoryDao"></param>
        public TaskToContactHistoryService(ITaskToContactHistoryDao taskToContactHistoryDao) : base(taskToContactHistoryDao)
        {
        }
    }
}
