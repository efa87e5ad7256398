using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Converts opportunity-to-task links between JalneLix and WordPress. A link holds only two
    /// foreign ids, so each one is translated through the opportunity and task pair repositories,
    /// and a link whose ends cannot be matched is logged and refused with an exception.
    /// </summary>
    public class WordPressOpportunityToTaskConvertService :
        SyncEntityConvertService<long, OpportunityToTask, WordPressOpportunityToTask>,
        IWordPressSyncOpportunityToTaskConvertService
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;

        public WordPressOpportunityToTaskConvertService(
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService,
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService)
        {
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
        }

        /// <summary>
        /// Fills the passed WordPress entity in place when one is given. Otherwise it creates a new
        /// one with Active status, so a fresh link is published on the site.
        /// </summary>
        internal WordPressOpportunityToTask ConvertJalneLixToWordPress(
            OpportunityToTask opportunityToTask, 
            WordPressOpportunityToTask wordPressOpportunityToTask = default)
        {
            if (opportunityToTask == null)
            {
                throw new ApplicationException("OpportunityToTaskDao Entity shouldn't be null");
            }

            // The pair repository maps an JalneLix Guid to the WordPress numeric id. A result of
            // zero or less is treated as "no pair", and the link is rejected.
            long wordPressOpportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetExternalId(
                opportunityToTask.OpportunityId);

            long wordPressTaskId = _wordPressTaskHeaderPairRepositoryService.GetExternalId(
                opportunityToTask.TaskId);

            // Both ends must resolve. Sending a link with a missing opportunity or task id would
            // leave a dangling reference on the site.
            if (wordPressTaskId <= 0 || wordPressOpportunityId <= 0)
            {
                var s = "Failed to convert Opportunity To Task, ids not found in Opportunity or Task";
                s += String.Format(" > WPOppId: {0}", opportunityToTask.OpportunityId);
                s += String.Format(" > WPTaskId: {0}", opportunityToTask.TaskId);
                _logger.LogError(GetType().Name + " > " + s);

                throw new ApplicationException(s);
            }

            wordPressOpportunityToTask = wordPressOpportunityToTask ?? new WordPressOpportunityToTask { Status = WordPressStatus.Active };
            wordPressOpportunityToTask.TaskId = wordPressTaskId;
            wordPressOpportunityToTask.OpportunityId = wordPressOpportunityId;
            // Uses the wall clock rather than an injected clock, unlike the opportunity type
            // converter, so the value is not fixed in tests.
            wordPressOpportunityToTask.Timestamp = DateTime.UtcNow;
            return wordPressOpportunityToTask;
        }

        /// <summary>
        /// Reverse direction: a Guid.Empty result from either pair lookup means the WordPress
        /// record was never paired, and the link is refused.
        /// </summary>
        public OpportunityToTask ConvertWordPressToJalneLix(
            WordPressOpportunityToTask wordPressOpportunityToTask,
            OpportunityToTask opportunityToTask = null)
        {
            // Reuses the caller's entity so that its existing fields, such as its own id, are
            // kept. Only the two foreign ids are overwritten.
            opportunityToTask = opportunityToTask == null ? new OpportunityToTask() : opportunityToTask;

            //WordPress ids are not equal to JalneLix ids, they must be converted.
            Guid opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToTask.OpportunityId);
            Guid taskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToTask.TaskId);

            if (opportunityId == Guid.Empty || taskId == Guid.Empty)
            {
                var s = "Failed to convert Opportunity To Task, ids not found in Opportunity or Task";
                s += String.Format(" > WPOppId: {0}", wordPressOpportunityToTask.OpportunityId);
                s += String.Format(" > WPTaskId: {0}", wordPressOpportunityToTask.TaskId);
                _logger.LogError(GetType().Name + " > " + s);

                throw new ApplicationException(s);
            }

            opportunityToTask.OpportunityId = opportunityId;
            opportunityToTask.TaskId = taskId;
            return opportunityToTask;
        }

        public override OpportunityToTask ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressOpportunityToTask externalEntity, OpportunityToTask jalneLixEntity = default)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressOpportunityToTask ConvertJalneLixToExternal(SyncConfig syncConfig, OpportunityToTask jalneLixEntity, WordPressOpportunityToTask externalEntity = default)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
