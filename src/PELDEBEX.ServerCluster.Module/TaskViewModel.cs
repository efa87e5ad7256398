/*
 * View-model for a single task. It wraps the Task entity in ViewModelBase and takes its title from
 * the task's subject. It also carries lists of priorities, statuses and types, plus an
 * EnableAssign flag set through SetValue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskViewModel : ViewModelBase<Task>
    {
        private bool m_enableAssign;
        private readonly IList<TaskPriority> m_taskPriorities;
        private readonly IList<TaskStatus> m_taskStatuses;
        private readonly IList<TaskType> m_taskTypes;

        public TaskViewModel(
            Task task, IList<TaskPriority> taskPriorities,
            IList<TaskStatus> taskStatuses, IList<TaskType> taskTypes) : base(task)
        {
            // Stores the caller's list references exactly as given, without copying them or
            // checking for null.
            m_taskPriorities = taskPriorities;
            m_taskStatuses = taskStatuses;
            m_taskTypes = taskTypes;
        }

        /// <summary>
        /// Returns null when there is no entity or the entity has no subject.
        /// </summary>
        public override string Title => Entity?.Subject;

        [DataMember]
        public IList<TaskPriority> TaskPriorities => m_taskPriorities;

        [DataMember]
        public IList<TaskStatus> TaskStatuses => m_taskStatuses;

        [DataMember]
        public IList<TaskType> TaskTypes => m_taskTypes;

        [DataMember]
        public bool EnableAssign
        {
            get => m_enableAssign;
            set => SetValue(ref m_enableAssign, value, "EnableAssign");
        }
    }
}
