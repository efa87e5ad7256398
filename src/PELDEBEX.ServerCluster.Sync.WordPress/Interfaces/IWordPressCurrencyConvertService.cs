using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCurrencyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCurrencyConvertService : ISyncEntityConvertService<long, Currency, WordPressCurrency>
    {
        WordPressCurrency ConvertCurrencyToWordPressCurrency(Currency currency, WordPressCurrency wordPressCurrency = null);
        Currency ConvertWordPressToJalneLix(WordPressCurrency wordPressCurrency, Currency currency = null);
    }
}
