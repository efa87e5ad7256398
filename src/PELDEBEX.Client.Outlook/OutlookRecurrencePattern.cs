using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// 重复规则
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookRecurrencePattern
    {
        /// <summary>
        /// Exceptions starts empty, so code building a pattern can add to it without a null check.
        /// </summary>
        public OutlookRecurrencePattern()
        {
            // The data contract serializer creates instances without calling constructors. A
            // payload that omits Exceptions therefore leaves it null, and readers of deserialized
            // patterns must allow for that. Keep this list the only source of per-occurrence
            // changes. Deleted entries stay in it, flagged by their Deleted field, rather than
            // being removed, so the receiver can suppress those dates.
            Exceptions = new List<OutlookException>();
        }

        /// <summary>
        /// Gets or sets the duration of recurring event work in minutes.
        /// </summary>
        /// <value>The duration.</value>
        [DataMember]
        public int Duration { get; set; }

        /// <summary>
        /// Gets or sets the day of month.
        /// </summary>
        /// <value>The day of month.</value>
        [DataMember]
        public int DayOfMonth { get; set; }

        /// <summary>
        /// Gets or sets the day of week mask.
        /// </summary>
        /// <value>The day of week mask.</value>
        [DataMember]
        public int DayOfWeekMask { get; set; }

        /// <summary>
        /// Gets or sets the instance.
        /// For Month-nth kind of recurrence this property will determine week number.
        /// </summary>
        /// <value>The instance.</value>
        [DataMember]
        public int Instance { get; set; }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval.</value>
        [DataMember]
        public int Interval { get; set; }

        /// <summary>
        /// Gets or sets the month of year (one of 12).
        /// </summary>
        /// <value>The month of year (one of 12).</value>
        [DataMember]
        public int MonthOfYear { get; set; }

        /// <summary>
        /// Gets or sets the occurrences.
        /// </summary>
        /// <value>The occurrences.</value>
        [DataMember]
        public int Occurrences { get; set; }

        /// <summary>
        /// Gets or sets the kind of the pattern end.
        /// </summary>
        /// <value>The kind of the pattern end.</value>
        [DataMember]
        public OutlookRecurrenceEndKind PatternEndKind { get; set; }

        /// <summary>
        /// Gets or sets the Outlook Recurrence Type.
        /// </summary>
        /// <value>The Outlook Recurrence Type.</value>
        [DataMember]
        public OutlookRecurrenceType RecurrenceType { get; set; }

        /// <summary>
        /// Gets or sets the exceptions.
        /// </summary>
        /// <value>The exceptions.</value>
        [DataMember]
        public IList<OutlookException> Exceptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is recurrence with no end date.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is recurrence with no end date; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool NoEndDate { get; set; }

        /// <summary>
        /// Gets or sets the recurring pattern's end date.
        /// </summary>
        /// <value>The pattern end date.</value>
        [DataMember]
        public DateTime PatternEndDate { get; set; }

        /// <summary>
        /// Gets or sets the recurring pattern's start date.
        /// </summary>
        /// <value>The pattern start date.</value>
        [DataMember]
        public DateTime PatternStartDate { get; set; }

        /// <summary>
        /// Gets or sets the time zone info id.
        /// </summary>
        /// <value>The time zone info id.</value>
        [DataMember]
        public string TimeZoneInfoId { get; set; }
    }
}
