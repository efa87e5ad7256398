using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Link of a opportunity to a phone.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityToPhone", false)]
    public class OpportunityToPhone : ObjectBase
    {
        [DataMember][Field("OpportunityId")]
        public Guid OpportunityId { get; set; }

        [DataMember][Field("PhoneId")]
        public Guid PhoneId { get; set; }
    }

    /// <summary>
    /// Link of a opportunity to a project.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityToProject", false)]
    public class OpportunityToProject : ObjectBase
    {
        [DataMember][Field("OpportunityId")]
        public Guid OpportunityId { get; set; }

        [DataMember][Field("ProjectId")]
        public Guid ProjectId { get; set; }
    }

    /// <summary>
    /// Link of a opportunity to a task.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityToTask", false)]
    public class OpportunityToTask : ObjectBase
    {
        [DataMember][Field("OpportunityId")]
        public Guid OpportunityId { get; set; }

        [DataMember][Field("TaskId")]
        public Guid TaskId { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityAssignee: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityAssigneeHistory : OpportunityAssignee, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityAttachment: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityAttachmentHistory : OpportunityAttachment, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a Opportunity: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityHistory : Opportunity, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityToNote: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityToNoteHistory : OpportunityToNote, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityToPhone: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityToPhoneHistory : OpportunityToPhone, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityToProject: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityToProjectHistory : OpportunityToProject, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a OpportunityToTask: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityToTaskHistory : OpportunityToTask, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A user assigned to an opportunity.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityAssignee")]
    public class OpportunityAssignee : ObjectBase, IAssignee
    {
        [DataMember]
        public UserView User { get; set; }
    }

    /// <summary>
    /// A file attached to an opportunity.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityAttachment")]
    public class OpportunityAttachment : ObjectBase, IAttachment
    {
        [DataMember][Field("BinaryFileId")]
        public Guid BinaryFileId { get; set; }

        [DataMember][Field("AttachmentName")]
        public string AttachmentName { get; set; }

        public string TempLoc { get; set; }
    }

    /// <summary>
    /// A reminder of an opportunity: popup or e-mail, the given minutes before its follow-up date.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("OpportunityReminder")]
    public class OpportunityReminder : ObjectBase
    {
        [DataMember][Field("Type")]
        public ReminderType Type { get; set; }

        [DataMember][Field("TimeBeforeStart")]
        public int TimeBeforeStart { get; set; }
    }

    public class OpportunityIndex : Index
    {
    }

    [Serializable]
    [DataContract]
    public class OpportunityMessage : BaseMessage<OpportunityListView>
    {
        public OpportunityMessage()
        {
        }

        public OpportunityMessage(OpportunityListView listView, EntityMessageType messageType) : base(listView, messageType)
        {
        }
    }

    public class OpportunityIndexHistory : Index
    {
    }
}
