/*
 * Keeps the history of task reminders. All behaviour is inherited from ObjectHistoryService bound
 * to TaskReminderHistory, and the constructor just passes the task reminder history DAO to that
 * base.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module { 
    public class TaskReminderHistoryService : PELDEBEX.ServerCluster.Object.ObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskReminderHistory>, PELDEBEX.ServerCluster.Module.ITaskReminderHistoryService, PELDEBEX.ServerCluster.Object.IObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskReminderHistory>, PELDEBEX.ServerCluster.Object.IObjectHistoryService
    {
        public TaskReminderHistoryService(PELDEBEX.ServerCluster.Module.ITaskReminderHistoryDao taskReminderHistoryDao) : 
                base(taskReminderHistoryDao)
        {
        }
    }
}
