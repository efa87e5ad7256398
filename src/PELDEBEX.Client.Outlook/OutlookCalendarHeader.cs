/*
 * Carries a small subset of a calendar item (appointment id, subject, start and the all-day flag)
 * on top of the shared header fields, as plain serializable properties with no logic.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Runtime.Serialization;

/// <summary>
/// This is the header information about a <see cref="OutlookCalendar"/>.
/// </summary>
[Serializable]
[DataContract]
public class OutlookCalendarHeader : OutlookEntryHeader
{
    #region Private Fields

    private string globalAppointmentId;
    private string subject;
    private DateTime startDate;
    private bool allDayEvent;

    #endregion

    #region Public Properties

    [DataMember]
    public string GlobalAppointmentId
    {
        get { return this.globalAppointmentId; }
        set { this.globalAppointmentId = value; }
    }

    [DataMember]
    public string Subject
    {
        get { return this.subject; }
        set { this.subject = value; }
    }

    /// <summary>
    /// Named StartDate rather than Start as on OutlookCalendar, so its data member name differs as
    /// well.
    /// </summary>
    [DataMember]
    public DateTime StartDate
    {
        get { return this.startDate; }
        set { this.startDate = value; }
    }

    [DataMember]
    public bool AllDayEvent
    {
        get { return this.allDayEvent; }
        set { this.allDayEvent = value; }
    }

    #endregion
}
