/*
 * Currency data-access type whose behavior comes entirely from the generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class CurrencyDao : ObjectDao<Currency>, ICurrencyDao
    { }
}
