/*
 * Maps ticket statuses between the business model and the WordPress model in both directions,
 * copying the name, default flag, order index and close flag. Each direction throws on a null
 * source and updates a supplied target in place, or creates one when none is given. Every result
 * is stamped with the current UTC time. The two SyncConfig overrides ignore the config and forward
 * to the named converters, which is how the generic sync reaches them.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketStatusConvertService : SyncEntityConvertService<long, TicketStatus, WordPressTicketStatus>, IWordPressTicketStatusConvertService
    {
        /// <summary>
        /// Clock that provides the UTC time written to Timestamp on every converted status.
        /// </summary>
        private readonly PELDEBEX.Utils.Common.IDateTime _datetime;

        public WordPressTicketStatusConvertService(PELDEBEX.Utils.Common.IDateTime datetime)
        {
            _datetime = datetime;
        }

        public WordPressTicketStatus ConvertTicketStatusToWordPressTicketStatus(TicketStatus ticketStatus, WordPressTicketStatus wordPressTicketStatus = null)
        {
            if (ticketStatus == null)
                throw new ApplicationException(WordPressSyncCommonStatic.ParameterIllegal);

            // A fresh website record starts Active. A supplied one keeps whatever Status it had,
            // because Status is never written in this direction.
            if (wordPressTicketStatus == null)
                wordPressTicketStatus = new WordPressTicketStatus
                {
                    Status = WordPressStatus.Active
                };

            wordPressTicketStatus.Name = ticketStatus.Name;
            wordPressTicketStatus.IsDefault = ticketStatus.IsDefault;
            wordPressTicketStatus.OrderIndex = ticketStatus.OrderIndex;
            // IsClose is carried across unchanged, so a closing status on one side stays closing
            // on the other.
            wordPressTicketStatus.IsClose = ticketStatus.IsClose;

            // Timestamp records the time of conversion, not the time the source changed.
            wordPressTicketStatus.Timestamp = _datetime.UtcNow;

            return wordPressTicketStatus;
        }

        public TicketStatus ConvertWordPressToJalneLix(WordPressTicketStatus wordPressTicketStatus, TicketStatus ticketStatus = null)
        {
            if (wordPressTicketStatus == null)
                throw new ApplicationException(WordPressSyncCommonStatic.ParameterIllegal);

            // When no target is passed, a blank TicketStatus is built; otherwise properties not
            // set below are left as they were.
            if (ticketStatus == null)
                ticketStatus = new TicketStatus();

            ticketStatus.Name = wordPressTicketStatus.Name;
            ticketStatus.IsDefault = wordPressTicketStatus.IsDefault;
            ticketStatus.OrderIndex = wordPressTicketStatus.OrderIndex;
            ticketStatus.IsClose = wordPressTicketStatus.IsClose;

            // A Trash website record marks the business record removed; any other status
            // clears the removed flag.
            ticketStatus.IsRemoved = wordPressTicketStatus.Status == WordPressStatus.Trash;
            ticketStatus.Timestamp = _datetime.UtcNow;

            return ticketStatus;
        }

        public override TicketStatus ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTicketStatus externalEntity, TicketStatus jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTicketStatus ConvertJalneLixToExternal(SyncConfig syncConfig, TicketStatus jalneLixEntity, WordPressTicketStatus externalEntity = null)
        {
            return ConvertTicketStatusToWordPressTicketStatus(jalneLixEntity, externalEntity);
        }
    }
}
