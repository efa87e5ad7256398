using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A status a ticket can be in.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TicketStatus")]
    public class TicketStatus : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("IconIndex")]
        public int IconIndex { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }

        /// <summary>Whether a ticket in this status is closed.</summary>
        [DataMember][Field("IsClose")]
        public bool IsClose { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// A category a ticket can be filed under.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TicketCategory")]
    public class TicketCategory : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("IconIndex")]
        public int IconIndex { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// Link of a ticket to a company.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TicketToCompany", false)]
    public class TicketToCompany : ObjectBase
    {
        [DataMember][Field("TicketId")]
        public Guid TicketId { get; set; }

        [DataMember][Field("CompanyId")]
        public Guid CompanyId { get; set; }
    }

    /// <summary>
    /// Link of a ticket to a contact.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TicketToContact", false)]
    public class TicketToContact : ObjectBase
    {
        [DataMember][Field("TicketId")]
        public Guid TicketId { get; set; }

        [DataMember][Field("ContactId")]
        public Guid ContactId { get; set; }
    }

    /// <summary>
    /// History row of a TicketCategory: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketCategoryHistory : TicketCategory, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a Ticket: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketHistory : Ticket, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TicketReply: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketReplyHistory : TicketReply, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TicketStatus: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketStatusHistory : TicketStatus, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TicketToCompany: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketToCompanyHistory : TicketToCompany, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a TicketToContact: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TicketToContactHistory : TicketToContact, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A reply written on a ticket.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TicketReply")]
    public class TicketReply : ObjectBase
    {
        [DataMember][Field("TicketId")]
        public Guid TicketId { get; set; }

        [DataMember][Field("Date")]
        public DateTime Date { get; set; }

        [DataMember][Field("UserId")]
        public Guid UserId { get; set; }

        [DataMember][Field("Content")]
        public string Message { get; set; }

        /// <summary>The message under the name that the reply editor binds (the ticket screens' CtrlTicketReplyDetails).</summary>
        public string MessageDetail { get => Message; set => Message = value; }

        [DataMember][Field("PostBy")]
        public string PostBy { get; set; }

        [DataMember][Field("BinaryFileId")]
        public Guid BinaryFileId { get; set; }

        [DataMember][Field("AttachmentName")]
        public string AttachmentName { get; set; }

        /// <summary>The file on this computer that the reply's editor picked to attach (not stored).</summary>
        public string AttachPath { get; set; }
    }

    public class TicketIndex : Index
    {
    }

    [Serializable]
    [DataContract]
    public class TicketMessage : BaseMessage<TicketListView>
    {
        public TicketMessage()
        {
        }

        public TicketMessage(TicketListView listView, EntityMessageType messageType) : base(listView, messageType)
        {
        }
    }

    public class TicketIndexHistory : Index
    {
    }
}
