/*
 * Hands related ids to each ISharingMonitor registered in the Spring application context, giving
 * each monitor only the set for its own item type.
 */
using System;
using System.Collections.Generic;
using Spring.Context;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    public class SharingMonitorService : IApplicationContextAware, ISharingMonitorService
    {
        private IApplicationContext applicationContext;

        public IApplicationContext ApplicationContext
        {
            get => applicationContext;
            set => applicationContext = value;
        }

        public void Share(IDictionary<ItemType, HashSet<Guid>> allRelatedIds)
        {
            // The context is assigned by Spring through ApplicationContext before use. Monitors
            // without an entry are skipped, and item types with no monitor are ignored.
            foreach (var sharingMonitor in this.applicationContext.GetObjects<ISharingMonitor>().Values)
            {
                if (allRelatedIds.TryGetValue(sharingMonitor.ItemType, out var relatedIds))
                {
                    sharingMonitor.Share(relatedIds);
                }
            }

        }
    }
}
