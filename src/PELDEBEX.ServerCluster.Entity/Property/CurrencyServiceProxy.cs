/*
 * Implements ICurrencyService by handing an inner currency service and a message service to the
 * PropertyObjectServiceProxy base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class CurrencyServiceProxy : PropertyObjectServiceProxy<Currency, ICurrencyService, IObjectMessageService>, ICurrencyService
    {
        public CurrencyServiceProxy(ICurrencyService currencyService, IObjectMessageService objectMessageService) :
            base(currencyService, objectMessageService)
        { }
    }
}
