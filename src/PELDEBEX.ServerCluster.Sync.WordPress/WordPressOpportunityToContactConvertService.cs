/*
 * Converts opportunity-to-contact links in both directions, between JalneLix form with Guid ids
 * and WordPress form with long ids, by looking up each end in the opportunity and contact header
 * pair repositories. The two public overrides are the entry points for the sync base class, and
 * they forward to the internal and public converters. Either direction logs and throws
 * ApplicationException when an end cannot be resolved. Because of this, a link is never written
 * with only one end filled in.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactConvertService : SyncEntityConvertService<long, OpportunityToContact, WordPressOpportunityToContact>, IWordPressSyncOpportunityToContactConvertService
    {
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        private readonly IDateTime _dateTime;
        /// <summary>
        /// Shared by all instances and named after the declaring type.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public WordPressOpportunityToContactConvertService(
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService, 
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            // Created here rather than injected, so Timestamp always comes from the system clock
            // in UTC.
            _dateTime = new DateTimeSystem();
        }

        internal WordPressOpportunityToContact ConvertJalneLixToWordPress(OpportunityToContact opportunityToContact, WordPressOpportunityToContact wordPressOpportunityToContact = null)
        {
            // A missing source is reported with the bare "ObjectNotFound" text, without any ids.
            if (opportunityToContact == null)
            {
                throw new ApplicationException("ObjectNotFound");
            }

            var opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetExternalId(opportunityToContact.OpportunityId);
            var contactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(opportunityToContact.ContactId);

            // Any id of zero or below counts as unresolved. For example, opportunity 42 with
            // contact 0 throws, and the message lists both JalneLix Guids, not the WordPress ids.
            if (contactId <= 0 ||  opportunityId <= 0)
            {
                var message = "ObjectNotFound:" +
                    $"opportunityId={opportunityToContact.OpportunityId};" +
                    $"contactId={opportunityToContact.ContactId}";

                Logger.LogError(GetType().Name + ".ConvertJalneLixToWordPress:" + message);

                throw new ApplicationException(message);
            }

            // New WordPress records start as Active; an existing record keeps its status and
            // only its IDs and timestamp change.
            if (wordPressOpportunityToContact == null)
            {
                wordPressOpportunityToContact = new WordPressOpportunityToContact
                {
                    Status = WordPressStatus.Active
                };
            }

            // Reached only when both ids resolved, so a record that was passed in is left
            // untouched on failure.
            wordPressOpportunityToContact.ContactId = contactId;
            wordPressOpportunityToContact.OpportunityId = opportunityId;
            // Stamped on every conversion, whether the record is new or already existed.
            wordPressOpportunityToContact.Timestamp = _dateTime.UtcNow;

            return wordPressOpportunityToContact;
        }

        /// <summary>
        /// The target is created first, but its fields are set only after both lookups succeed. A
        /// null source is not checked, so reading its properties throws NullReferenceException.
        /// </summary>
        public OpportunityToContact ConvertWordPressToJalneLix(WordPressOpportunityToContact wordPressOpportunityToContact, OpportunityToContact opportunityToContact = null)
        {
            if (opportunityToContact == null)
            {
                opportunityToContact = new OpportunityToContact();
            }

            var opportunityId = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToContact.OpportunityId);
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToContact.ContactId);

            // Guid.Empty from either lookup counts as unresolved, and this message carries the
            // WordPress long ids.
            if (contactId == Guid.Empty || opportunityId == Guid.Empty)
            {
                var message = "ObjectNotFound:" + 
                              $"opportunityId={wordPressOpportunityToContact.OpportunityId};" +
                              $"contactId={wordPressOpportunityToContact.ContactId}";

                Logger.LogError(GetType().Name + ".ConvertJalneLixToWordPress:" + message);

                throw new ApplicationException(message);
            }

            opportunityToContact.OpportunityId = opportunityId;
            opportunityToContact.ContactId = contactId;

            return opportunityToContact;
        }

        /// <summary>
        /// Neither override uses the SyncConfig.
        /// </summary>
        public override OpportunityToContact ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressOpportunityToContact externalEntity, OpportunityToContact jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }
        public override WordPressOpportunityToContact ConvertJalneLixToExternal(SyncConfig syncConfig, OpportunityToContact jalneLixEntity, WordPressOpportunityToContact externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
