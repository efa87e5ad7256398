/*
 * Maps currency fields both ways between the local Currency entity and WordPressCurrency, filling
 * the target passed in or a new one. The two SyncEntityConvertService overrides ignore the
 * SyncConfig and delegate to these mappers. Each mapping sets Timestamp from the injected clock's
 * current UTC time rather than copying the source's timestamp.
 */
using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencyConvertService : SyncEntityConvertService<long, Currency, WordPressCurrency>, IWordPressCurrencyConvertService
    {
        /// <summary>
        /// Clock read on every conversion to set the Timestamp field.
        /// </summary>
        private readonly IDateTime datetime;

        public WordPressCurrencyConvertService(IDateTime datetime)
        {
            this.datetime = datetime;
        }

        public WordPressCurrency ConvertCurrencyToWordPressCurrency(Currency currency, WordPressCurrency wordPressCurrency = null)
        {
            // A null source throws ApplicationException with
            // MessageDefinition.SYNC_CONTACT_INVALID, as the reverse mapper does.
            if (currency == null)
            {
                throw new ApplicationException(MessageDefinition.SYNC_CONTACT_INVALID);
            }
            if (wordPressCurrency == null)
            {
                // A new WordPress record starts as Active. An existing record keeps its Status,
                // because nothing below sets Status.
                wordPressCurrency = new WordPressCurrency() { Status = WordPressStatus.Active };
            }
            wordPressCurrency.Country = currency.Country;
            wordPressCurrency.CurrencyName = currency.CurrencyName;
            wordPressCurrency.Code = currency.Code;
            wordPressCurrency.Symbol = currency.Symbol;
            wordPressCurrency.IsShow = currency.IsShow;
            wordPressCurrency.IsDefault = currency.IsDefault;
            wordPressCurrency.OrderIndex = currency.OrderIndex;
            wordPressCurrency.Timestamp = datetime.UtcNow;
            return wordPressCurrency;
        }

        public Currency ConvertWordPressToJalneLix(WordPressCurrency wordPressCurrency, Currency currency = null)
        {
            if (wordPressCurrency == null)
            {
                throw new ApplicationException(MessageDefinition.SYNC_CONTACT_INVALID);
            }
            if (currency == null)
            {
                currency = new Currency();
            }
            currency.Country = wordPressCurrency.Country;
            currency.CurrencyName = wordPressCurrency.CurrencyName;
            currency.Code = wordPressCurrency.Code;
            currency.Symbol = wordPressCurrency.Symbol;
            currency.IsShow = wordPressCurrency.IsShow;
            currency.IsDefault = wordPressCurrency.IsDefault;
            currency.OrderIndex = wordPressCurrency.OrderIndex;
            // Status affects removal in one direction only. Trash sets IsRemoved, and any other
            // status clears it; for example, Active gives false. The reverse mapper never writes
            // Status from IsRemoved.
            currency.IsRemoved = wordPressCurrency.Status == WordPressStatus.Trash;
            currency.Timestamp = datetime.UtcNow;
            return currency;
        }

        /// <summary>
        /// syncConfig is not used by either override.
        /// </summary>
        public override Currency ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCurrency externalEntity, Currency jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressCurrency ConvertJalneLixToExternal(SyncConfig syncConfig, Currency jalneLixEntity, WordPressCurrency externalEntity = null)
        {
            return ConvertCurrencyToWordPressCurrency(jalneLixEntity, externalEntity);
        }
    }
}
