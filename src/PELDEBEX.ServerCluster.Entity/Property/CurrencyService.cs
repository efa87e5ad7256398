/*
 * Currency service built on PropertyObjectService over the injected currency DAO; its IsUsed
 * override ignores the id and returns true for every currency.
 */
using PELDEBEX.ServerCluster.Object;
using System;

namespace PELDEBEX.ServerCluster.Property
{
    public class CurrencyService : PropertyObjectService<Currency>, ICurrencyService
    {
        public CurrencyService(ICurrencyDao currencyDao) :
            base(currencyDao)
        { }
        public override bool IsUsed(Guid id)
        {
            return true;
        }
    }
}
