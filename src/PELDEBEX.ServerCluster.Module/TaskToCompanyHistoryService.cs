namespace PELDEBEX.ServerCluster.Module
{
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// TaskToCompanyHistoryService
    /// </summary>
    public class TaskToCompanyHistoryService : ObjectHistoryService<TaskToCompanyHistory>, ITaskToCompanyHistoryService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskToCompanyHistoryDao"></param>
        public TaskToCompanyHistoryService(ITaskToCompanyHistoryDao taskToCompanyHistoryDao) : base(taskToCompanyHistoryDao)
        {
        }
    }
}
