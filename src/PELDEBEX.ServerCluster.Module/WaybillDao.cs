/*
 * Stores waybills through the generic entity data-access base. It overrides update so that, when
 * the caller's waybill is a different instance from the one in the session, its tax and tracking
 * lists are merged with the stored ones before saving.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDao : PELDEBEX.ServerCluster.Entity.EntityDao<PELDEBEX.ServerCluster.Module.Waybill>, PELDEBEX.ServerCluster.Module.IWaybillDao
    {
        public WaybillDao() : base()
        {
        }
        public override PELDEBEX.ServerCluster.Module.Waybill Update(PELDEBEX.ServerCluster.Module.Waybill obj)
        {
            // A null waybill or one with an empty id is rejected here, before anything is loaded.
            if (obj == null)
            {
                throw new System.ArgumentNullException(ProtectedStrings.Get(52));
            }
            if (obj.Id == System.Guid.Empty)
            {
                throw new System.ArgumentOutOfRangeException(ProtectedStrings.Get(52), ProtectedStrings.Get(62));
            }
            var existing = this.Load(obj.Id);
            // When the loaded instance is the one passed in, the session already tracks it, so no
            // eviction or merge is done.
            if (!object.ReferenceEquals(obj, existing))
            {
                // The stored copy is evicted so that the session does not hold two instances with
                // the same id when the incoming one is saved.
                base.Session.Evict(existing);
                obj.Taxes = base.MergeList<PELDEBEX.ServerCluster.Module.WaybillTax>(obj.Taxes, existing.Taxes);
                obj.Trackings = base.MergeList<PELDEBEX.ServerCluster.Module.WaybillTracking>(obj.Trackings, existing.Trackings);
            }
            return base.Update(obj);
        }
    }
}
