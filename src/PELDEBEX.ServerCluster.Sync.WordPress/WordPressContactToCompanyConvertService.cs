/*
 * Translates contact-to-company links between server EntityRelation records and WordPress entries,
 * in both directions. Ids are never copied across directly: each side's contact and company ids
 * are looked up in the contact and company header-pair repositories. A missing mapping is logged
 * and raised as an ApplicationException. The two overrides at the end are what the sync base
 * calls; they ignore the sync config and forward to the two public converters. Relations here
 * carry the company on the left and the contact on the right.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanyConvertService : SyncEntityConvertService<long, EntityRelation, WordPressContactToCompany>, IWordPressContactToCompanyConvertService
    {
        /// <summary>
        /// The logger is static, so one logger created from the declaring type serves every
        /// instance.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        // The messages of a link whose contact or company has no id on the other side.
        private const string MapCategoryIdNotFound = "Id mapping not found. ";
        /// <summary>
        /// Example: a relation with RightId C and LeftId K fails with "Id mapping not found.
        /// Contact C or company K has no site id."
        /// </summary>
        private const string MapContactIdNotFound = "Contact {0} or company {1} has no site id.";
        private const string CompanyNotFoundMessage = "Site contact {0} ";
        /// <summary>
        /// This message and CompanyNotFoundMessage are appended after MapCategoryIdNotFound. For
        /// example, WordPress contact 12 and company 34 give "Id mapping not found. Site contact 12
        /// or site company 34 has no server id."
        /// </summary>
        private const string NewsLetterNotFoundMessage = "or site company {0} has no server id.";

        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;


        /// <summary>
        /// ContactToCompanyConvertService
        /// </summary>
        public WordPressContactToCompanyConvertService(IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService,
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// ConvertContactToCompanyToWordPressContactToCompany
        /// </summary>
        /// <param name="entityRelation"></param>
        /// <param name="wordPressContactToCompany"></param>
        /// <exception cref="ApplicationException"></exception>
        public WordPressContactToCompany ConvertContactToCompanyToWordPressContactToCompany(EntityRelation entityRelation, WordPressContactToCompany wordPressContactToCompany = null)
        {
            if (entityRelation == null)
            {
                throw new ApplicationException("Entity cannot be null");
            }
            // RightId is read as the contact and LeftId as the company, matching how
            // ConvertWordPressToJalneLix builds new relations.
            var contactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(entityRelation.RightId);
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetExternalId(entityRelation.LeftId);

            // A WordPress id of zero or below counts as unmapped. Both ids are checked before
            // anything is written, so a passed-in entry is left untouched when the check fails.
            if (contactId <= 0 || companyId <= 0)
            {
                var message = $"{MapCategoryIdNotFound}" + $"{string.Format(MapContactIdNotFound, entityRelation.RightId, entityRelation.LeftId)}";
                // The log line is prefixed with the class name, as in
                // "WordPressContactToCompanyConvertService.Id mapping not found. ...".
                Logger.LogError($"{GetType().Name}.{message}");
                throw new ApplicationException(message);
            }

            // Only a newly created entry gets Active status, and an existing one keeps whatever
            // status it has.
            if (wordPressContactToCompany == null)
            {
                wordPressContactToCompany = new WordPressContactToCompany {Status = WordPressStatus.Active};
            }

            wordPressContactToCompany.ContactId = contactId;
            wordPressContactToCompany.CompanyId = companyId;
            
            // Stamped with the current UTC time on every conversion, including updates of an
            // existing entry.
            wordPressContactToCompany.Timestamp = DateTime.UtcNow;

            return wordPressContactToCompany;
        }
        
        /// <summary>
        /// ConvertWordPressToJalneLix
        /// </summary>
        /// <param name="wordPressContactToCompany"></param>
        /// <param name="entityRelation"></param>
        /// <exception cref="ApplicationException"></exception>
        public EntityRelation ConvertWordPressToJalneLix(WordPressContactToCompany wordPressContactToCompany,
            EntityRelation entityRelation = null)
        {
            // New relations are created as Company on the left and Contact on the right with
            // the Member type.
            if (entityRelation == null)
            {
                entityRelation = new EntityRelation()
                {
                    LeftType = EntityType.Company,
                    RightType = EntityType.Contact,
                    Type = EntityRelationType.Member
                };
            }
            
            // The same lookups in reverse, turning WordPress ids into server Guids.
            var contactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressContactToCompany.ContactId);
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressContactToCompany.CompanyId);

            // Guid.Empty marks a missing mapping. The check runs before LeftId and RightId are
            // set, so a passed-in relation is not altered, and a relation created above is simply
            // dropped.
            if (companyId == Guid.Empty || contactId == Guid.Empty)
            {
                var message = $"{MapCategoryIdNotFound}" + string.Format(CompanyNotFoundMessage, wordPressContactToCompany.ContactId) + string.Format(NewsLetterNotFoundMessage, wordPressContactToCompany.CompanyId);
                Logger.LogError($"{GetType().Name}.{message}");
                throw new ApplicationException(message);
            }

            entityRelation.LeftId = companyId;
            entityRelation.RightId = contactId;

            return entityRelation;
        }

        /// <summary>
        /// syncConfig is unused, and both overrides only forward to the public converters.
        /// </summary>
        public override EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressContactToCompany externalEntity, EntityRelation jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity,jalneLixEntity);
        }

        public override WordPressContactToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, EntityRelation jalneLixEntity, WordPressContactToCompany externalEntity = null)
        {
            return ConvertContactToCompanyToWordPressContactToCompany(jalneLixEntity,externalEntity);
        }
    }
}
