/*
 * Describes one calendar item as serializable properties added to the common entry fields
 * inherited from OutlookEntry. Each property here reads and writes its own backing field with no
 * checks, and each is a data member. The constructor is the only logic: it gives a new item an
 * empty recurrence pattern and an empty recipient list, so callers can fill them without null
 * checks. The class enforces no relation between fields such as Start and End, or IsRecurring and
 * RecurrencePattern.
 */
namespace PELDEBEX.Client.Outlook;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// This is the data structure for a calendar in the Outlook mailbox.
/// </summary>
[Serializable]
[DataContract]
public class OutlookCalendar : OutlookEntry
{
    #region Private Fields

    private string globalAppointmentId;
    private bool isRecurring;
    private OutlookRecurrencePattern recurrencePattern;
    private bool reminderSet;
    private int reminderMinutesBeforeStart;
    private bool allDayEvent;
    private OutlookBusyStatus busyStatus;
    private string categories;
    private string subject;
    private string location;
    private OutlookMeetingStatus meetingStatus;
    private DateTime start;
    private DateTime end;
    private DateTime creationTime;
    private IList<OutlookRecipient> recipients;
    private string senderEmailAddress;
    private string organizer;
    private bool isOrganizerJalneLixUser;
    private string bodyFileId;

    #endregion

    #region Constructor

    /// <summary>
    /// Initialize a new instance of OutlookCalendar class.
    /// </summary>
    public OutlookCalendar()
    {
        // A data contract serializer builds instances without running this constructor, so after
        // deserialization these two properties are non-null only if the data supplied them.
        this.RecurrencePattern = new OutlookRecurrencePattern();
        this.Recipients = new List<OutlookRecipient>();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Serialized under the member name GlobalAppointmentID, while OutlookCalendarHeader spells its
    /// counterpart GlobalAppointmentId, so the two contracts do not share that name.
    /// </summary>
    [DataMember]
    public string GlobalAppointmentID
    {
        get { return this.globalAppointmentId; }
        set { this.globalAppointmentId = value; }
    }

    [DataMember]
    public bool IsRecurring
    {
        get { return this.isRecurring; }
        set { this.isRecurring = value; }
    }

    [DataMember]
    public OutlookRecurrencePattern RecurrencePattern
    {
        get { return this.recurrencePattern; }
        set { this.recurrencePattern = value; }
    }

    [DataMember]
    public bool ReminderSet
    {
        get { return this.reminderSet; }
        set { this.reminderSet = value; }
    }

    /// <summary>
    /// Plain int with no range check; it defaults to 0 and is stored whether or not ReminderSet is
    /// true.
    /// </summary>
    [DataMember]
    public int ReminderMinutesBeforeStart
    {
        get { return this.reminderMinutesBeforeStart; }
        set { this.reminderMinutesBeforeStart = value; }
    }

    [DataMember]
    public bool AllDayEvent
    {
        get { return this.allDayEvent; }
        set { this.allDayEvent = value; }
    }

    [DataMember]
    public OutlookBusyStatus BusyStatus
    {
        get { return this.busyStatus; }
        set { this.busyStatus = value; }
    }

    /// <summary>
    /// One string for all categories, unlike OutlookContact, which keeps a list of category names;
    /// nothing here splits or validates it.
    /// </summary>
    [DataMember]
    public string Categories
    {
        get { return this.categories; }
        set { this.categories = value; }
    }

    [DataMember]
    public string Subject
    {
        get { return this.subject; }
        set { this.subject = value; }
    }

    [DataMember]
    public string Location
    {
        get { return this.location; }
        set { this.location = value; }
    }

    [DataMember]
    public OutlookMeetingStatus MeetingStatus
    {
        get { return this.meetingStatus; }
        set { this.meetingStatus = value; }
    }

    /// <summary>
    /// DateTime fields default to DateTime.MinValue when never assigned, and an assigned value is
    /// stored with its Kind as given.
    /// </summary>
    [DataMember]
    public DateTime Start
    {
        get { return this.start; }
        set { this.start = value; }
    }

    [DataMember]
    public DateTime End
    {
        get { return this.end; }
        set { this.end = value; }
    }

    [DataMember]
    public DateTime CreationTime
    {
        get { return this.creationTime; }
        set { this.creationTime = value; }
    }

    /// <summary>
    /// Recipients of this calendar.
    /// </summary>
    [DataMember]
    public IList<OutlookRecipient> Recipients
    {
        // Returns the stored list itself, so adding to the result changes this item; the setter
        // also accepts null.
        get { return this.recipients; }
        set { this.recipients = value; }
    }

    [DataMember]
    public string SenderEmailAddress
    {
        get { return this.senderEmailAddress; }
        set { this.senderEmailAddress = value; }
    }

    [DataMember]
    public string Organizer
    {
        get { return this.organizer; }
        set { this.organizer = value; }
    }

    /// <summary>
    /// Independent flag; nothing in this class derives it from Organizer or SenderEmailAddress.
    /// </summary>
    [DataMember]
    public bool IsOrganizerJalneLixUser
    {
        get { return this.isOrganizerJalneLixUser; }
        set { this.isOrganizerJalneLixUser = value; }
    }

    /// <summary>
    /// Contains a file's id that must be open when analyzing this calendar item.
    /// </summary>
    [DataMember]
    public string BodyFileId
    {
        get { return this.bodyFileId; }
        set { this.bodyFileId = value; }
    }

    #endregion
}
