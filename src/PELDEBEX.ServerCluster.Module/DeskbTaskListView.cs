/*
 * Constants naming TaskListView properties, built with nameof so each value is the property's own
 * name and follows a rename at compile time.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public partial class TaskListView
    {
        /// <summary>The row properties that the task lists' columns show.</summary>
        public static class FieldName
        {
            public const string Subject = nameof(TaskListView.Subject);
            public const string StartDate = nameof(TaskListView.StartDate);
            public const string EndDate = nameof(TaskListView.EndDate);
            /// <summary>
            /// Key and value differ here: Process yields "PercentComplete", and likewise Class
            /// gives "Type" and AssignedTo gives "Assignees".
            /// </summary>
            public const string Process = nameof(TaskListView.PercentComplete);
            public const string Priority = nameof(TaskListView.Priority);
            public const string Status = nameof(TaskListView.Status);
            public const string Class = nameof(TaskListView.Type);
            public const string AssignedTo = nameof(TaskListView.Assignees);
            public const string CustomField1 = nameof(TaskListView.CustomField1);
            public const string CustomField2 = nameof(TaskListView.CustomField2);
            public const string CustomField3 = nameof(TaskListView.CustomField3);
        }
    }
}
