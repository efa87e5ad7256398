/*
 * Maps ticket categories between the business model and the WordPress model in both directions,
 * copying the name, default flag and order index. Each direction throws on a null source and fills
 * a supplied target in place, or builds a new one when none is given. Every result is stamped with
 * the current UTC time from the injected clock. The two SyncConfig overrides are the entry points
 * used through the generic convert base; they ignore the config and forward to the named
 * converters.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategoryConvertService : SyncEntityConvertService<long, TicketCategory, WordPressTicketCategory>, IWordPressTicketCategoryConvertService
    {
        /// <summary>
        /// Clock that supplies the UTC time stamped onto every converted object in both directions.
        /// </summary>
        private readonly PELDEBEX.Utils.Common.IDateTime _datetime;

        public WordPressTicketCategoryConvertService(PELDEBEX.Utils.Common.IDateTime datetime)
        {
            _datetime = datetime;
        }

        public WordPressTicketCategory ConvertTicketCategoryToWordPressTicketCategory(TicketCategory ticketCategory, WordPressTicketCategory wordPressTicketCategory = null)
        {
            if (ticketCategory == null)
                throw new ApplicationException(WordPressSyncCommonStatic.ParameterIllegal);

            // A new website record starts Active. An existing target keeps its current Status
            // because this direction never writes Status, so a Trash record stays Trash.
            if (wordPressTicketCategory == null)
                wordPressTicketCategory = new WordPressTicketCategory
                {
                    Status = WordPressStatus.Active
                };

            wordPressTicketCategory.Name = ticketCategory.Name;
            wordPressTicketCategory.IsDefault = ticketCategory.IsDefault;
            wordPressTicketCategory.OrderIndex = ticketCategory.OrderIndex;

            // The timestamp is the conversion time, not the source record's timestamp.
            wordPressTicketCategory.Timestamp = _datetime.UtcNow;

            return wordPressTicketCategory;
        }

        public TicketCategory ConvertWordPressToJalneLix(WordPressTicketCategory wordPressTicketCategory, TicketCategory ticketCategory = null)
        {
            if (wordPressTicketCategory == null)
                throw new ApplicationException(WordPressSyncCommonStatic.ParameterIllegal);

            // With no target a blank TicketCategory is created; otherwise any fields not assigned
            // below keep their existing values.
            if (ticketCategory == null)
                ticketCategory = new TicketCategory();

            ticketCategory.Name = wordPressTicketCategory.Name;
            ticketCategory.IsDefault = wordPressTicketCategory.IsDefault;
            ticketCategory.OrderIndex = wordPressTicketCategory.OrderIndex;

            // A Trash website record marks the business record removed; any other status
            // clears the removed flag.
            ticketCategory.IsRemoved = wordPressTicketCategory.Status == WordPressStatus.Trash;
            ticketCategory.Timestamp = _datetime.UtcNow;

            return ticketCategory;
        }

        public override TicketCategory ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTicketCategory externalEntity,
            TicketCategory jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTicketCategory ConvertJalneLixToExternal(SyncConfig syncConfig, TicketCategory jalneLixEntity,
            WordPressTicketCategory externalEntity = null)
        {
            return ConvertTicketCategoryToWordPressTicketCategory(jalneLixEntity, externalEntity);
        }
    }
}
