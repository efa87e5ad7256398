/*
 * This flags enum names the panels an item can show, and each member carries Description text for
 * display.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Module
{
    [Flags]
    public enum ItemPanel
    {
        /// <summary>
        /// Summary is zero and so holds no bit, which means HasFlag(Summary) is true for every
        /// value.
        /// </summary>
        [Description("Summary")]
        Summary = 0,
        /// <summary>
        /// The other members are separate powers of two, so Email | Document gives 5, and each flag
        /// can still be tested on its own.
        /// </summary>
        [Description("Emails")]
        Email = 1,
        [Description("Appointments")]
        Appointment = 2,
        [Description("Documents")]
        Document = 4,
        [Description("Notes")]
        Note = 8,
        [Description("Tasks")]
        Task = 16,
        [Description("Recordings")]
        Recording = 32,
        [Description("Opportunities")]
        Opportunity = 64,
        [Description("Invoice")]
        Invoice = 128,
       
    }
}
