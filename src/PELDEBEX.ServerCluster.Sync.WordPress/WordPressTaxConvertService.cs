/*
 * Maps tax data in both directions between the local Tax and WordPressTax, and the two
 * SyncEntityConvertService overrides call these mappings without using syncConfig. Each direction
 * copies Name, Rate, IsDefault and OrderIndex and updates a passed target in place or creates a
 * new one. It sets Timestamp to the current UTC time instead of copying it from the source.
 */
using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaxConvertService : SyncEntityConvertService<long, Tax, WordPressTax>, IWordPressTaxConvertService
    {
        private readonly IDateTime _dateTime;

        public WordPressTaxConvertService(IDateTime dateTime)
        {
            _dateTime = dateTime;
        }

        /// <summary>
        /// Existing wordPressTax is updated in place; a new one starts as Active. A null tax throws.
        /// </summary>
        public WordPressTax ConvertTaxToWordPressTax(Tax tax, WordPressTax wordPressTax = null)
        {
            // A null source throws ApplicationException before any target is created or changed.
            if (tax == null)
            {
                throw new ApplicationException("税率数据为空");
            }

            // Only a newly created object gets a Status here; a passed-in object keeps the Status
            // it already has.
            if (wordPressTax == null)
            {
                wordPressTax = new WordPressTax
                {
                    Status = WordPressStatus.Active,
                };
            }

            wordPressTax.Name = tax.Name;
            wordPressTax.Rate = tax.Rate;
            wordPressTax.IsDefault = tax.IsDefault;
            wordPressTax.OrderIndex = tax.OrderIndex;
            // Timestamp is the conversion time from IDateTime, not the source's own Timestamp.
            wordPressTax.Timestamp = _dateTime.UtcNow;

            return wordPressTax;
        }

        public Tax ConvertWordPressToJalneLix(WordPressTax wordPressTax, Tax tax = null)
        {
            if (wordPressTax == null)
            {
                throw new ApplicationException("税率数据为空");
            }

            if (tax == null)
            {
                // A new Tax gets only the fields set below; the rest keep their constructor
                // defaults.
                tax = new Tax();
            }

            tax.Name = wordPressTax.Name;
            tax.Rate = wordPressTax.Rate;
            tax.IsDefault = wordPressTax.IsDefault;
            tax.OrderIndex = wordPressTax.OrderIndex;
            // Trash status marks the tax as removed instead of deleting it; any other status
            // clears the flag.
            tax.IsRemoved = wordPressTax.Status == WordPressStatus.Trash;
            tax.Timestamp = _dateTime.UtcNow;

            return tax;
        }

        public override Tax ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTax externalEntity, Tax jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTax ConvertJalneLixToExternal(SyncConfig syncConfig, Tax jalneLixEntity, WordPressTax externalEntity = null)
        {
            return ConvertTaxToWordPressTax(jalneLixEntity, externalEntity);
        }
    }

}
