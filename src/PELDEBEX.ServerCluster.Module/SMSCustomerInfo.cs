/*
 * Serializable holder grouping a customer name with an entity type and entity id.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    public class SMSCustomerInfo
    {
        public string CustomerName { get; set; }
        public EntityType EntityType { get; set; }
        public Guid EntityId { get; set; } 
    }
}
