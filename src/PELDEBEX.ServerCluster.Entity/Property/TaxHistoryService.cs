/*
 * Tax history service that passes its injected history DAO to the ObjectHistoryService base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class TaxHistoryService : ObjectHistoryService<TaxHistory>, ITaxHistoryService
    {
        public TaxHistoryService(ITaxHistoryDao taxHistoryDao) :
            base(taxHistoryDao)
        { }
    }
}
