// SCRATCH: delete once Module holds these (asked in requests-modules.md).
using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityIndexHistory : PELDEBEX.ServerCluster.Entity.Index { }
    public class TicketIndexHistory : PELDEBEX.ServerCluster.Entity.Index { }
    public class WaybillIndexHistory : PELDEBEX.ServerCluster.Entity.Index { }
}
namespace PELDEBEX.ServerCluster.Email
{
    public class BulkEmailSentIndex : PELDEBEX.ServerCluster.Entity.Index
    {
        public Guid EmailId { get; set; }
        public string BulkEmailLabel { get; set; }
        public EntityType BulkEmailEntityType { get; set; }
        public Guid BulkEmailEntityId { get; set; }
        public EntityType EntityType { get; set; }
        public Guid EntityId { get; set; }
        public bool IsSendOut { get; set; }
        public bool IsRead { get; set; }
        public bool IsReply { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
namespace PELDEBEX.ServerCluster.Server.Config
{
    public interface ILocalAppSettingsDao { bool RunIndex { get; } int IndexSleepInterval { get; } bool TaskSortByLastName { get; } }
}
