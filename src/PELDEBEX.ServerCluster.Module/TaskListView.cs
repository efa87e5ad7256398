/*
 * Holds a serializable copy of a task for list display. It is either built empty with an empty
 * assignee list, or filled from a Task entity by copying each field across. Every task-specific
 * property stores into its private field through the inherited SetValue. Identity and audit values
 * such as Id, CreatedBy, ModifiedOn and OwnerId live on the EntityListView base. Only the
 * properties carry DataMember, so data-contract serialization goes through the getters and setters
 * rather than the fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using TaskAssignees = System.Collections.Generic.IList<PELDEBEX.ServerCluster.Module.TaskAssignee>;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public partial class TaskListView : EntityListView
    {
        private string m_subject;
        private string m_description;
        private DateTime m_startDate;
        private DateTime m_endDate;
        private decimal m_percentComplete;
        private TaskStatus m_status;
        private TaskPriority m_priority;
        private TaskType m_type;
        /// <summary>
        /// Declared through the TaskAssignees alias, which is IList&lt;TaskAssignee&gt;; the
        /// parameterless constructor makes a fresh empty list, while the Task constructor passes
        /// the task's own list instead.
        /// </summary>
        private TaskAssignees m_assignees;
        private string m_customField1;
        private string m_customField2;
        private string m_customField3;

        public TaskListView()
        {
            // An empty list here lets callers add assignees to a default-built view without
            // checking for null first.
            m_assignees = new List<TaskAssignee>();
        }

        /// <summary>
        /// A null task throws NullReferenceException at the first read; reference-typed values such
        /// as strings and the assignee list are handed over as references, not cloned.
        /// </summary>
        public TaskListView(Task task)
        {
            Id = task.Id;
            Subject = task.Subject;
            Description = task.Description;
            StartDate = task.StartDate;
            EndDate = task.EndDate;
            PercentComplete = task.PercentComplete;
            Status = task.Status;
            Priority = task.Priority;
            Type = task.Type;
            CustomField1 = task.CustomField1;
            CustomField2 = task.CustomField2;
            CustomField3 = task.CustomField3;
            // Passes the task's list reference itself, not a copy, and a null list on the task is
            // passed on as null rather than as the empty list the other constructor creates.
            Assignees = task.Assignees;
            CreatedBy = task.CreatedBy;
            CreatedOn = task.CreatedOn;
            ModifiedBy = task.ModifiedBy;
            ModifiedOn = task.ModifiedOn;
            OwnerId = task.OwnerId;
        }

        [DataMember]
        public string Subject
        {
            get => m_subject;
            // Each setter gives SetValue the field by ref, the new value and its own property name
            // as a string; when renaming a property, keep this string matching the new name, as
            // every setter here does.
            set => SetValue(ref m_subject, value, "Subject");
        }

        [DataMember]
        public string Description
        {
            get => m_description;
            set => SetValue(ref m_description, value, "Description");
        }

        [DataMember]
        public DateTime StartDate
        {
            get => m_startDate;
            set => SetValue(ref m_startDate, value, "StartDate");
        }

        [DataMember]
        public DateTime EndDate
        {
            get => m_endDate;
            set => SetValue(ref m_endDate, value, "EndDate");
        }

        [DataMember]
        public decimal PercentComplete
        {
            get => m_percentComplete;
            set => SetValue(ref m_percentComplete, value, "PercentComplete");
        }

        [DataMember]
        public TaskStatus Status
        {
            get => m_status;
            set => SetValue(ref m_status, value, "Status");
        }

        [DataMember]
        public TaskPriority Priority
        {
            get => m_priority;
            set => SetValue(ref m_priority, value, "Priority");
        }

        [DataMember]
        public TaskType Type
        {
            get => m_type;
            set => SetValue(ref m_type, value, "Type");
        }

        [DataMember]
        public TaskAssignees Assignees
        {
            get => m_assignees;
            set => SetValue(ref m_assignees, value, "Assignees");
        }

        [DataMember]
        public string CustomField1
        {
            get => m_customField1;
            set => SetValue(ref m_customField1, value, "CustomField1");
        }

        [DataMember]
        public string CustomField2
        {
            get => m_customField2;
            set => SetValue(ref m_customField2, value, "CustomField2");
        }

        [DataMember]
        public string CustomField3
        {
            get => m_customField3;
            set => SetValue(ref m_customField3, value, "CustomField3");
        }

        public override string ToString()
        {
            // A view with no subject returns null here.
            return Subject;
        }
    }
}
