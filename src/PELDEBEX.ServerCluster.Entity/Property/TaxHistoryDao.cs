/*
 * Tax history data-access type, with all behavior inherited from ObjectHistoryDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class TaxHistoryDao : ObjectHistoryDao<TaxHistory>, ITaxHistoryDao
    { }
}
