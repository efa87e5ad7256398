using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace PELDEBEX.ServerCluster.Calendar
{
    // What the desktop calendar (PELDEBEX.Client.Calendar.Main) reads and writes on the calendar records beside the sync engines' members.

    public partial class Calendar
    {
        /// <summary>The comment thread of the appointment.</summary>
        [DataMember] public Guid CommentId { get; set; }

        /// <summary>A deep copy of the appointment.</summary>
        public new Calendar Clone() => (Calendar)((ICloneable)this).Clone();
    }

    public partial class Participant
    {
        public Participant() { }

        public Participant(string email, string name, ParticipantStatus status)
        {
            Email = email;
            Name = name;
            Status = status;
        }
    }

    public partial class Recurrence
    {
        /// <summary>The date of the occurrence of the given number (from 0), DateTime.MinValue when the series has none.</summary>
        public DateTime GetOriginalDate(int recurrenceIndex)
        {
            if (recurrenceIndex < 0)
                return DateTime.MinValue;
            DateTime first = LocalDate(StartTime);
            DateTime last = Range == RecurrenceRange.EndDate ? LocalDate(EndTime) : first.AddYears(Math.Max(Periodicity, 1) * (recurrenceIndex + 1) + 1);
            int index = 0;
            for (DateTime day = first; day <= last; day = day.AddDays(1))
            {
                if (!IsOccurrence(first, day))
                    continue;
                if (index == recurrenceIndex)
                    return Range == RecurrenceRange.SeriesLength && index >= OccurrenceCount ? DateTime.MinValue : day;
                index++;
            }
            return DateTime.MinValue;
        }
    }

    public partial class CalendarLong
    {
        /// <summary>A deep copy (the record, its series, reminders, links and upload).</summary>
        public CalendarLong Clone()
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return (CalendarLong)formatter.Deserialize(stream);
            }
        }
    }

    public partial class CalendarCategory
    {
        /// <summary>The colour that appointments of the category are drawn in.</summary>
        [DataMember] public Color BackgroundColour { get; set; } = Color.White;
        /// <summary>The category's icon among the calendar category icons.</summary>
        [DataMember] public int IconIndex { get; set; }
    }
}
