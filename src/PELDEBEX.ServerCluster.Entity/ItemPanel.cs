using System;
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// ItemPanel
    /// </summary>
    [Flags]
    public enum ItemPanel
    {
        /// <summary>
        /// get summary
        /// </summary>
        [Description("Summary")]
        Summary = 0x00000000,
        /// <summary>
        /// get Email
        /// </summary>
        [Description("Emails")]
        Email = 0x00000001,
        /// <summary>
        /// get Appointment
        /// </summary>
        [Description("Appointments")]
        Appointment = 0x00000002,
        /// <summary>
        /// get Document
        /// </summary>
        [Description("Documents")]
        Document = 0x00000004,
        /// <summary>
        /// get Note
        /// </summary>
        [Description("Notes")]
        Note = 0x00000008,
        /// <summary>
        /// get Task
        /// </summary>
        [Description("Tasks")]
        Task = 0x00000010,
        /// <summary>
        /// get Invoice
        /// </summary>
        [Description("Invoice")]
        Invoice = 0x00000020,
        /// <summary>
        /// get Opportunity
        /// </summary>
        [Description("Opportunities")]
        Opportunity = 0x00000040,
        Relationship = 0x00000080,
        ToDoList = 0x00000100,
        Event = 0x00000200,
        Touchpoint = 0x00000400
    }
}
