/*
 * Gives the task screens their server stores: tasks, task lookup lists, custom task fields,
 * documents and server settings. ClientImpl builds each store from its one connection the first
 * time it is read. TaskEntityDB adds completion, date-range paging and reminder calls to the plain
 * entity store. The date-range and not-completed queries read every list page from the server and
 * filter on the client, so their cost grows with the number of tasks, not with the rows returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The task screens' access to the server: tasks, their lookup lists, custom fields and server settings.</summary>
    public partial interface IClientImpl
    {
        ITaskDB TaskDB { get; }
        IObjectDB<TaskType> TaskTypeDB { get; }
        IObjectDB<TaskStatus> TaskStatusDB { get; }
        IObjectDB<TaskPriority> TaskPriorityDB { get; }
        IObjectDB<TaskMeta> TaskMetaDB { get; }
        IServerSettingDB ServerSettingDB { get; }
        IDocumentDB DocumentDB { get; }
    }

    public interface IDocumentDB
    {
        Document Load(Guid id);
    }

    /// <summary>Tasks: the entity calls and the calls of ITaskService.</summary>
    public interface ITaskDB : IEntityDB<Task, TaskListView>
    {
        IList<TaskListView> MarkAsCompleted(IList<TaskListView> taskListViews);

        ListResponse<TaskListView> LoadAllListView(DateTime dateFrom, DateTime dateTo, int pageNumber);

        void DismissPopupReminders(IList<Guid> taskIds);

        void Snooze(IList<Guid> taskIds, TimeSpan snoozeDuration);

        /// <summary>The latest (by start) of the tasks that are not completed, at most count of them.</summary>
        IList<TaskListView> LoadAllTopLatestNotCompletedTasks(int count);
    }

    public interface IServerSettingDB
    {
        ServerSetting Get(string key);
    }

    public partial class ClientImpl
    {
        private ITaskDB taskDB;
        private IObjectDB<TaskType> taskTypeDB;
        private IObjectDB<TaskStatus> taskStatusDB;
        private IObjectDB<TaskPriority> taskPriorityDB;
        private IObjectDB<TaskMeta> taskMetaDB;
        private IDocumentDB documentDB;
        private IServerSettingDB serverSettingDB;
        private readonly ServerConnection connection;

        /// <summary>
        /// Each property creates its store on first read and returns that same instance on later
        /// reads.
        /// </summary>
        public ITaskDB TaskDB => taskDB ??= new TaskEntityDB(connection);
        public IObjectDB<TaskType> TaskTypeDB => taskTypeDB ??= new ObjectDB<TaskType>(connection, "TaskType");
        public IObjectDB<TaskStatus> TaskStatusDB => taskStatusDB ??= new ObjectDB<TaskStatus>(connection, "TaskStatus");
        public IObjectDB<TaskPriority> TaskPriorityDB => taskPriorityDB ??= new ObjectDB<TaskPriority>(connection, "TaskPriority");
        public IObjectDB<TaskMeta> TaskMetaDB => taskMetaDB ??= new ServiceObjectDB<TaskMeta>(connection, "TaskMeta");
        public IServerSettingDB ServerSettingDB => serverSettingDB ??= new ServerSettings(connection);
        public IDocumentDB DocumentDB => documentDB ??= new DocumentObjectDB(connection);

        private sealed class DocumentObjectDB : ObjectDB<Document>, IDocumentDB
        {
            public DocumentObjectDB(ServerConnection connection) : base(connection, "Document") { }
            public Document Load(Guid id) => Get(id);
        }

        private sealed class TaskEntityDB : EntityDB<Task, TaskListView>, ITaskDB
        {
            /// <summary>
            /// A status store of its own, separate from the TaskStatusDB instance that the client
            /// exposes.
            /// </summary>
            private readonly ObjectDB<TaskStatus> statuses;

            public TaskEntityDB(ServerConnection connection) : base(connection, "Task") { statuses = new ObjectDB<TaskStatus>(connection, "TaskStatus"); }

            /// <summary>Each task gets the completed status (when the server has one) and 100 percent; returns the stored rows.</summary>
            public IList<TaskListView> MarkAsCompleted(IList<TaskListView> taskListViews)
            {
                // Statuses are loaded once per call, even for an empty list. The first status
                // flagged completed is used, and when there is none each task keeps its current
                // status.
                var completed = statuses.LoadAll().FirstOrDefault(s => s.IsCompleted);
                return taskListViews.Select(row =>
                {
                    // Each row costs one read and one write on the server. The returned row is
                    // built from what Update gives back, not from the input row.
                    var task = Get(row.Id);
                    task.Status = completed ?? task.Status;
                    task.PercentComplete = 100;
                    return new TaskListView(Update(task));
                }).ToList();
            }

            /// <summary>One page (1-based) of the tasks that start between the two dates.</summary>
            public ListResponse<TaskListView> LoadAllListView(DateTime dateFrom, DateTime dateTo, int pageNumber)
            {
                var rows = new List<TaskListView>();
                for (int page = 1; ; page++)
                {
                    var response = LoadAllListView(page);
                    // The range is half-open, so a task that starts exactly at dateTo is left out.
                    rows.AddRange(response.Data.Where(r => r.StartDate >= dateFrom && r.StartDate < dateTo));
                    // Paging stops at an empty page or once the pages read cover Total. With
                    // PageSize 50 and Total 120, pages 1 to 3 are read, since 3 × 50 = 150 ≥ 120.
                    // pageNumber then pages the filtered rows, and Total becomes their count: 70
                    // matches and page 2 give rows 51 to 70, with Total 70.
                    if (response.Data.Count == 0 || page * PageSize >= response.Total)
                        return new ListResponse<TaskListView>(rows.Skip((pageNumber - 1) * PageSize).Take(PageSize).ToList(), rows.Count);
                }
            }

            public IList<TaskListView> LoadAllTopLatestNotCompletedTasks(int count)
            {
                var rows = new List<TaskListView>();
                for (int page = 1; ; page++)
                {
                    var response = LoadAllListView(page);
                    // A task counts as open only when it is below 100 percent and its status is
                    // not flagged completed; a null status counts as open.
                    rows.AddRange(response.Data.Where(r => r.PercentComplete < 100 && r.Status?.IsCompleted != true));
                    // The open rows are ordered newest start first and cut to count only after all
                    // pages are read. A count of zero or less yields an empty list.
                    if (response.Data.Count == 0 || page * PageSize >= response.Total)
                        return rows.OrderByDescending(r => r.StartDate).Take(count).ToList();
                }
            }

            /// <summary>
            /// Both calls go to the task service, and its returned value is discarded.
            /// </summary>
            public void DismissPopupReminders(IList<Guid> taskIds) => Connection.Invoke<object>(Service, "DismissPopupReminders", taskIds);
            public void Snooze(IList<Guid> taskIds, TimeSpan snoozeDuration) => Connection.Invoke<object>(Service, "Snooze", taskIds, snoozeDuration);
        }

        /// <summary>Server settings by key, from the server's settings store (IServerSettingDao).</summary>
        private sealed class ServerSettings : IServerSettingDB
        {
            private readonly ServerConnection connection;
            public ServerSettings(ServerConnection connection) { this.connection = connection; }
            /// <summary>
            /// The key is passed unchanged to the Get method of the server's settings store.
            /// </summary>
            public ServerSetting Get(string key) => connection.Invoke<ServerSetting>("IServerSettingDao", "Get", key);
        }
    }
}
