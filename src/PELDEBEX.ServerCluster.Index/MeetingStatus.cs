namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// A calendar item's meeting state, as stored by name in the calendar index.
    /// </summary>
    public enum MeetingStatus
    {
        NonMeeting,
        Meeting,
        MeetingReceived,
        MeetingCanceled
    }
}
