/*
 * Maps opportunity types both ways between JalneLix and WordPress by copying name, default flag
 * and order index, and stamps the target with the injected clock. Each direction updates the
 * entity it is given, or creates one when none is passed, and rejects a null source with an
 * exception. The two overrides ignore the sync config and delegate to these methods.
 */
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeConvertService : 
        SyncEntityConvertService<long, OpportunityType, WordPressOpportunityType>,
        IWordPressSyncOpportunityTypeConvertService
    {
        private readonly IDateTime _datetime;

        public WordPressOpportunityTypeConvertService(IDateTime datetime)
        {
            _datetime = datetime;
        }

        internal WordPressOpportunityType ConvertJalneLixToWordPress(
            OpportunityType opportunityType, WordPressOpportunityType wordPressOpportunityType = default)
        {

            if (opportunityType == null)
            {
                throw new ApplicationException("OpportunityTypeDao jalnelix entity should not be null");
            }

            // A new WordPress type starts as Active. An existing one keeps its current status, so
            // JalneLix never trashes it through this path.
            wordPressOpportunityType = wordPressOpportunityType ?? new WordPressOpportunityType { Status = WordPressStatus.Active };
            wordPressOpportunityType.Name = opportunityType.Name;
            wordPressOpportunityType.IsDefault = opportunityType.IsDefault;
            wordPressOpportunityType.OrderIndex = opportunityType.OrderIndex;
            // The stamp comes from IDateTime rather than the system clock, so a fixed clock gives
            // a fixed timestamp.
            wordPressOpportunityType.Timestamp = _datetime.UtcNow;
            return wordPressOpportunityType;
        }

        public OpportunityType ConvertWordPressToJalneLix(
            WordPressOpportunityType wordPressOpportunityType,
            OpportunityType opportunityType = null)
        {
            if (wordPressOpportunityType == null)
            {
                throw new ApplicationException("OpportunityTypeDao entity should not be null");
            }

            // A passed JalneLix type is overwritten in place; any field not assigned below keeps
            // its current value.
            opportunityType = opportunityType == null ? new OpportunityType() : opportunityType;
            opportunityType.Name = wordPressOpportunityType.Name;
            opportunityType.IsDefault = wordPressOpportunityType.IsDefault;
            opportunityType.OrderIndex = wordPressOpportunityType.OrderIndex;
            // Only Trash marks the type removed. Any other status, Active included, sets IsRemoved
            // to false, so a type taken back out of Trash clears an earlier removal.
            opportunityType.IsRemoved = wordPressOpportunityType.Status == WordPressStatus.Trash;
            opportunityType.Timestamp = _datetime.UtcNow;

            return opportunityType;
        }

        public override OpportunityType ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressOpportunityType externalEntity, OpportunityType jalneLixEntity = default)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressOpportunityType ConvertJalneLixToExternal(SyncConfig syncConfig, OpportunityType jalneLixEntity, WordPressOpportunityType externalEntity = default)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
