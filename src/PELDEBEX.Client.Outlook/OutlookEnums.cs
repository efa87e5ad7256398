namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// Outlook types
    /// </summary>
    public enum OutlookType
    {
        Mail = 0,
        Meeting = 1,
        Contact = 2,
        Task = 3,
        Journal = 4,
        Note = 5,
        Post = 6,
        DistributionList = 7
    }

    /// <summary>
    /// Outlook Recurrence Types
    /// </summary>
    public enum OutlookRecurrenceType
    {
        olRecursDaily = 0,
        olRecursWeekly = 1,
        olRecursMonthly = 2,
        /// <summary>
        /// No value 4 is declared, so a 4 cast to this type matches no named member.
        /// </summary>
        olRecursMonthNth = 3,
        /// <summary>
        /// Yearly is 5 and YearNth is 6, after the gap at 4; keep these numbers when converting to
        /// or from stored values.
        /// </summary>
        olRecursYearly = 5,
        olRecursYearNth = 6,
    }

    /// <summary>
    /// Outlook Recuurence End Kind
    /// </summary>
    public enum OutlookRecurrenceEndKind
    {
        /// <summary>
        /// No end date
        /// </summary>
        rekNoEndDate,
        /// <summary>
        /// End after some numbers of reccurrences
        /// </summary>
        rekEndAfterOccurrences,
        /// <summary>
        /// End after some particular date
        /// </summary>
        rekEndByDate,
    }

    public enum OutlookCategoryColor
    {
        /// <summary>
        /// None is -1 and there is no 0, so default(OutlookCategoryColor) is an unnamed value
        /// rather than None.
        /// </summary>
        None = -1,
        Red = 1,
        Orange = 2,
        Peach = 3,
        Yellow = 4,
        Green = 5,
        Teal = 6,
        Olive = 7,
        Blue = 8,
        Purple = 9,
        Maroon = 10,
        LightSteel = 11,
        Steel = 12,
        LightGray = 13,
        Gray = 14,
        Black = 15,
        LightRed = 16,
        LightOrange = 17,
        LightPeach = 18,
        LightYellow = 19,
        LightGreen = 20,
        LightTeal = 21,
        LightOlive = 22,
        LightBlue = 23,
        LightPurple = 24,
        LightMaroon = 25,
    }

    public enum OutlookBusyStatus
    {
        olFree = 0,
        olTentative = 1,
        olBusy = 2,
        olOutOfOffice = 3,
        olWorkingElsewhere = 4
    }

    public enum OutlookMeetingStatus
    {
        /// <summary>
        /// The item is not a meeting.
        /// </summary>
        olNonMeeting = 0,
        /// <summary>
        /// The item is a meeting to which the user has not yet responded.
        /// </summary>
        olMeeting = 1,
        /// <summary>
        /// The item has been received as a part of a Meeting.
        /// </summary>
        olMeetingReceived = 3,
        /// <summary>
        /// The meeting has been Cancelled.
        /// </summary>
        olMeetingCanceled = 5,
        /// <summary>
        /// The item has been received as a part of a Meeting, but has been Cancelled.
        /// </summary>
        olMeetingRecievedAndCanceled = 7
    }


    public enum OutlookTaskStatus
    {
        olTaskNotStarted = 0,
        olTaskInProgress = 1,
        olTaskComplete = 2,
        olTaskWaiting = 3,
        olTaskDeferred = 4
    }

    public enum OutlookResponseStatus
    {
        /// <summary>
        /// These members carry no explicit numbers, so they count up from 0; inserting or
        /// reordering one shifts every later value.
        /// </summary>
        olResponseNone,
        olResponseOrganized,
        olResponseTentative,
        olResponseAccepted,
        olResponseDeclined,
        olResponseNotResponded
    }
}
