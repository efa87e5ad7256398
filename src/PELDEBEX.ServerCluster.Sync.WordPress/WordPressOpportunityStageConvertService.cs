/*
 * Maps opportunity stage fields in both directions between the CRM OpportunityStage and
 * WordPressOpportunityStage, and the sync framework reaches it through its two overrides. Each
 * direction either fills a supplied target, overwriting the mapped fields, or creates a new one.
 * It then stamps the result with the current UTC time from the injected IDateTime. Both directions
 * throw ApplicationException when the source is null.
 */
#pragma warning disable CS0612

using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityStageConvertService : SyncEntityConvertService<long, global::PELDEBEX.ServerCluster.Module.OpportunityStage, WordPressOpportunityStage>, IWordPressSyncOpportunityStageConvertService
    {
    /// <summary>
    /// Clock source for the Timestamp set by both conversions.
    /// </summary>
    private readonly IDateTime _datetime;

    public WordPressOpportunityStageConvertService(IDateTime datetime)
    {
      this._datetime = datetime;
    }

        internal WordPressOpportunityStage ConvertJalneLixToWordPress(global::PELDEBEX.ServerCluster.Module.OpportunityStage opportunityStage, WordPressOpportunityStage wordPressOpportunityStage = null)
        {
            if (opportunityStage == null)
            {
                throw new ApplicationException("Missing OpportunityStage.");
            }

            // A new WordPress stage starts Active, while a supplied one keeps whatever Status it
            // already has, because this direction never writes Status.
            if (wordPressOpportunityStage == null)
            {
                wordPressOpportunityStage = new WordPressOpportunityStage
                {
                    Status = WordPressStatus.Active
                };
            }

            // Only these six fields are copied, with Color going to StageColor; any other field on
            // a supplied target keeps its prior value.
            wordPressOpportunityStage.Name = opportunityStage.Name;
            wordPressOpportunityStage.IsDefault = opportunityStage.IsDefault;
            wordPressOpportunityStage.OrderIndex = opportunityStage.OrderIndex;
            wordPressOpportunityStage.IsCompletedLost = opportunityStage.IsCompletedLost;
            wordPressOpportunityStage.IsCompletedWon = opportunityStage.IsCompletedWon;
            wordPressOpportunityStage.StageColor = opportunityStage.Color;

            // Timestamp records when the conversion ran; the source's own timestamp is not carried
            // over.
            wordPressOpportunityStage.Timestamp = this._datetime.UtcNow;

            return wordPressOpportunityStage;
        }

        public global::PELDEBEX.ServerCluster.Module.OpportunityStage ConvertWordPressToJalneLix(WordPressOpportunityStage wordPressOpportunityStage, global::PELDEBEX.ServerCluster.Module.OpportunityStage opportunityStage = null)
        {
            if (wordPressOpportunityStage == null)
            {
                throw new ApplicationException("Missing OpportunityStage.");
            }


            // Unlike the other direction, a new CRM stage gets no explicit status here; its
            // removed state comes from the WordPress Status below.
            if (opportunityStage == null)
            {
                opportunityStage = new global::PELDEBEX.ServerCluster.Module.OpportunityStage();
            }

            opportunityStage.Name = wordPressOpportunityStage.Name;
            opportunityStage.IsDefault = wordPressOpportunityStage.IsDefault;
            opportunityStage.OrderIndex = wordPressOpportunityStage.OrderIndex;
            opportunityStage.IsCompletedLost = wordPressOpportunityStage.IsCompletedLost;
            opportunityStage.IsCompletedWon = wordPressOpportunityStage.IsCompletedWon;
            opportunityStage.Color = wordPressOpportunityStage.StageColor;

            // A WordPress stage with Trash status becomes a removed CRM stage, and any other
            // status clears the removed flag.
            opportunityStage.IsRemoved = wordPressOpportunityStage.Status == WordPressStatus.Trash;
            opportunityStage.Timestamp = this._datetime.UtcNow;

            return opportunityStage;
        }

        /// <summary>
        /// Entry point for WordPress-to-CRM conversion; syncConfig is not used.
        /// </summary>
        public override global::PELDEBEX.ServerCluster.Module.OpportunityStage ConvertExternalToJalneLix(
            SyncConfig syncConfig, WordPressOpportunityStage externalEntity,
            global::PELDEBEX.ServerCluster.Module.OpportunityStage jalneLixEntity = null)
        {
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Entry point for CRM-to-WordPress conversion; syncConfig is not used.
        /// </summary>
        public override WordPressOpportunityStage ConvertJalneLixToExternal(
            SyncConfig syncConfig, global::PELDEBEX.ServerCluster.Module.OpportunityStage jalneLixEntity,
            WordPressOpportunityStage externalEntity = null)
        {
           return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
 }

    }
}
