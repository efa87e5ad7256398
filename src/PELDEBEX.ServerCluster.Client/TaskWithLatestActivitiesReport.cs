/*
 * Holds one report row: a firm, its group, its next task, and three fixed slots each made of an
 * activity date, user, firm contact and activity type.
 */
using System;
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Client
{
    [Serializable]
    public class TaskWithLatestActivitiesReport
    {
        /// <summary>
        /// Description values supply the display captions; the three activity slots reuse the same
        /// captions, so only the numeric suffix on each property name tells slots 1, 2 and 3 apart.
        /// </summary>
        [Description("Firm Name")]
        public string CompanyName { get; set; }
        [Description("Group")]
        public string CategoryName { get; set; }
        [Description("Next Task Date")]
        public DateTime TaskDate { get; set; }
        [Description("Next Task")]
        public string TaskSubject { get; set; }
        /// <summary>
        /// DateTime is a non-nullable value type, so an unused slot holds default(DateTime) rather
        /// than null.
        /// </summary>
        [Description("Date")]
        public DateTime ActivityDate1 { get; set; }
        [Description("User")]
        public string UserName1 { get; set; }
        [Description("Firm contact")]
        public string FirmContact1 { get; set; }
        [Description("Activity")]
        public string ActivityType1 { get; set; }
        [Description("Date")]
        public DateTime ActivityDate2 { get; set; }
        [Description("User")]
        public string UserName2 { get; set; }
        [Description("Firm contact")]
        public string FirmContact2 { get; set; }
        [Description("Activity")]
        public string ActivityType2 { get; set; }
        [Description("Date")]
        public DateTime ActivityDate3 { get; set; }
        [Description("User")]
        public string UserName3 { get; set; }
        [Description("Firm contact")]
        public string FirmContact3 { get; set; }
        [Description("Activity")]
        public string ActivityType3 { get; set; }
    }

	

}
