/*
 * Carries a task's subject, priority, status, dates, description and percent complete on top of
 * the entry data it inherits from OutlookEntry.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookTask : OutlookEntry
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public OutlookTaskStatus Status { get; set; }

        /// <summary>
        /// Nullable, so a task may lack a start or due date, and null stays distinct from any
        /// actual DateTime value.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? DueDate { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the task's percent complete indicator.
        /// Percent complete indicator.
        /// [0..100]
        /// </summary>
        [DataMember]
        public int PercentComplete { get; set; }
    }
}
