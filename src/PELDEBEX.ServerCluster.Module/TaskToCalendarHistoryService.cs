namespace PELDEBEX.ServerCluster.Module
{
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Object;
    
    /// <summary>
    /// TaskToCalendarHistoryService
    /// </summary>
    public class TaskToCalendarHistoryService : ObjectHistoryService<TaskToCalendarHistory>, ITaskToCalendarHistoryService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="taskToCalendarHistoryDao"></param>
        public TaskToCalendarHistoryService(ITaskToCalendarHistoryDao taskToCalendarHistoryDao) : base(taskToCalendarHistoryDao)
        {
        }
    }
}
