using System;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>One due reminder of a task or opportunity as the reminder window lists it.</summary>
    public class ReminderViewModel
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public DateTime? ItemDate { get; set; }

        private string remindMeAt;

        /// <summary>Text of the reminder in the list; the name unless set.</summary>
        public string RemindMeAt { get => remindMeAt ?? Name; set => remindMeAt = value; }

        public string IDNo => Id.ToString();

        public override string ToString() => Name;
    }
}
