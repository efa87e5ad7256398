namespace PELDEBEX.Client.Config
{
    /// <summary>Which tasks the task log shows, kept in TaskFilter.xml in the client's data folder.</summary>
    public class TaskFilter : ConfigFile<TaskFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool AssignedToMe { get; set; } = true;
        public bool SharedWithMe { get; set; } = true;
        public bool ShowCompleted { get; set; } = true;
    }
}
