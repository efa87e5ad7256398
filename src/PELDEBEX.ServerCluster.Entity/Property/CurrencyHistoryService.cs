/*
 * Currency history service that passes its injected history DAO to the ObjectHistoryService base,
 * which supplies its behavior.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class CurrencyHistoryService : ObjectHistoryService<CurrencyHistory>, ICurrencyHistoryService
    {
        public CurrencyHistoryService(ICurrencyHistoryDao currencyHistoryDao) :
            base(currencyHistoryDao)
        { }
    }
}
