using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// History row of a Calendar: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalendarHistory : Calendar, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A calendar appointment.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("Calendar")]
    public class Calendar : EntityBase
    {
        [DataMember][Field("Subject")]
        public string Subject { get; set; }

        [DataMember][Field("StartTime")]
        public DateTime StartTime { get; set; }

        [DataMember][Field("EndTime")]
        public DateTime EndTime { get; set; }

        [DataMember][Field("AllDay")]
        public bool AllDay { get; set; }

        [DataMember][Field("OutlookUID")]
        public string OutlookUID { get; set; }

        [DataMember][Field("RecurrenceType")]
        public int RecurrenceType { get; set; }

        [DataMember][Field("RecurrenceId")]
        public Guid RecurrenceId { get; set; }

        [DataMember][Field("UID")]
        public string UID { get; set; }

        [DataMember][Field("OriginalDate")]
        public DateTime OriginalDate { get; set; }
    }

    /// <summary>
    /// The list row of a calendar appointment.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalendarListView : EntityListView
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public bool AllDay { get; set; }
    }

    /// <summary>
    /// What a sync compares of a calendar appointment.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalendarSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public bool AllDay { get; set; }

        [DataMember]
        public string OutlookUID { get; set; }
    }

    /// <summary>
    /// What a sync compares of a category.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CategorySyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid OwnerId { get; set; }

        [DataMember]
        public Guid ParentId { get; set; }

        [DataMember]
        public string Path { get; set; }

        /// <summary>
        /// Depth of the category, the root being 1: the count of Path's backslash-separated parts.
        /// </summary>
        public int Level => Path?.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Length ?? 1;
    }
}
