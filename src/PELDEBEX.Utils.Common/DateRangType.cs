namespace PELDEBEX.Utils.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Only All is pinned to 0; every later member takes the previous value plus one, so Today is 1
    /// and CustomDate is 13. Inserting or reordering members shifts the numbers of all members
    /// after that point, so any value kept as an integer would then name a different choice. Each
    /// Description holds a label key, not display text.
    /// </summary>
    public enum DateRangType
    {
        /// <summary>
        /// The all
        /// </summary>
        [Description("Common.Attribute.Date.AllDates")]
        All = 0,

        /// <summary>
        /// The today
        /// </summary>
        [Description("Common.Attribute.Date.Today")]
        Today,

        /// <summary>
        /// The this week
        /// </summary>
        [Description("Common.Attribute.Date.ThisWeek")]
        ThisWeek,

        /// <summary>
        /// The this month
        /// </summary>
        [Description("Common.Attribute.Date.ThisMonth")]
        ThisMonth,

        /// <summary>
        /// The this year
        /// </summary>
        [Description("Common.Attribute.Date.ThisYear")]
        ThisYear,

        /// <summary>
        /// The Last 30 Days
        /// </summary>
        [Description("Common.Attribute.Date.Last30Days")]
        Last30Days,

        /// <summary>
        /// The Last 60 Days
        /// </summary>
        [Description("Common.Attribute.Date.Last60Days")]
        Last60Days,

        /// <summary>
        /// The Last 90 Days
        /// </summary>
        [Description("Common.Attribute.Date.Last90Days")]
        Last90Days,

        /// <summary>
        /// The Last 180 Days
        /// </summary>
        [Description("Common.Attribute.Date.Last180Days")]
        Last180Days,

        /// <summary>
        /// The Next 30 Days
        /// </summary>
        [Description("Common.Attribute.Date.Next30Days")]
        Next30Days,

        /// <summary>
        /// The Next 60 Days
        /// </summary>
        [Description("Common.Attribute.Date.Next60Days")]
        Next60Days,

        /// <summary>
        /// The Next 90 Days
        /// </summary>
        [Description("Common.Attribute.Date.Next90Days")]
        Next90Days,

        /// <summary>
        /// The Next 180 Days
        /// </summary>
        [Description("Common.Attribute.Date.Next180Days")]
        Next180Days,

        /// <summary>
        /// The custom date
        /// </summary>
        [Description("Common.Attribute.Date.Custom")]
        CustomDate,
    }
}
