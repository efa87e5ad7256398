/*
 * Names three calendar entry kinds with fixed values 0 to 2, each tagged by a Description key
 * string.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.ComponentModel;

    public enum CalendarType
    {
        [Description("Enum.CalendarType.Task")]
        Task = 0,
        [Description("Enum.CalendarType.Meeting")]
        Meeting = 1,
        [Description("Enum.CalendarType.Appointment")]
        Appointment = 2
    }
}
