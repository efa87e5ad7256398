using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A status a task can be in.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskStatus")]
    public class TaskStatus : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("IsCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("IconIndex")]
        public int IconIndex { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }

        /// <summary>The percent complete that a task takes when it is given this status.</summary>
        [DataMember][Field("Complete")]
        public int Complete { get; set; }

        /// <summary>The status colour, as the WordPress task status step reads and writes it.</summary>
        [DataMember][Field("Color")]
        public string Color { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Link of a task to a company.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToCompany", false)]
    public class TaskToCompany : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("CompanyId")]
        public Guid CompanyId { get; set; }
    }

    /// <summary>
    /// Link of a task to a contact.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToContact", false)]
    public class TaskToContact : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("ContactId")]
        public Guid ContactId { get; set; }
    }

    /// <summary>
    /// Link of a task to a document.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToDocument", false)]
    public class TaskToDocument : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("DocumentId")]
        public Guid DocumentId { get; set; }
    }

    /// <summary>
    /// Link of a task to a email.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToEmail", false)]
    public class TaskToEmail : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("EmailId")]
        public Guid EmailId { get; set; }
    }

    /// <summary>
    /// Link of a task to a invoice.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToInvoice", false)]
    public class TaskToInvoice : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("InvoiceId")]
        public Guid InvoiceId { get; set; }
    }

    /// <summary>
    /// Link of a task to a note.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToNote", false)]
    public class TaskToNote : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("NoteId")]
        public Guid NoteId { get; set; }
    }

    /// <summary>
    /// Link of a task to a phone.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToPhone", false)]
    public class TaskToPhone : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("PhoneId")]
        public Guid PhoneId { get; set; }
    }

    /// <summary>
    /// Link of a task to a project.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToProject", false)]
    public class TaskToProject : ObjectBase
    {
        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }

        [DataMember][Field("ProjectId")]
        public Guid ProjectId { get; set; }
    }

    /// <summary>
    /// History row of a TaskPriority: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskPriorityHistory : TaskPriority, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskReminder: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskReminderHistory : TaskReminder, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskStatus: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskStatusHistory : TaskStatus, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToCalendar: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToCalendarHistory : TaskToCalendar, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToCompany: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToCompanyHistory : TaskToCompany, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToContact: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToContactHistory : TaskToContact, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToDocument: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToDocumentHistory : TaskToDocument, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToEmail: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToEmailHistory : TaskToEmail, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToInvoice: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToInvoiceHistory : TaskToInvoice, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToNote: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToNoteHistory : TaskToNote, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToPhone: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToPhoneHistory : TaskToPhone, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TaskToProject: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskToProjectHistory : TaskToProject, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A reminder of a task: popup or e-mail, the given minutes before its start.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskReminder")]
    public class TaskReminder : ObjectBase
    {
        [DataMember][Field("Type")]
        public ReminderType Type { get; set; }

        [DataMember][Field("TimeBeforeStart")]
        public int TimeBeforeStart { get; set; }
    }

    /// <summary>
    /// The message that a task changed its status, with the status it had before.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskStatusChangedMessage
    {
        [DataMember]
        public TaskListView ListView { get; set; }

        [DataMember]
        public TaskStatus PreviousStatus { get; set; }
    }
}
