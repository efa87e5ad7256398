/*
 * Converts companies in both directions between the internal CompanyLong model and the
 * WordPressCompany records used by the sync engine. Initialize loads WordPress custom fields and
 * company metadata into lookup tables that both conversion paths share, so it must run before any
 * conversion that carries extension values. Going out, ConvertCompanyToWordPressCompany rebuilds
 * the address, email and phone lists from scratch. Coming in, ConvertWordPressToJalneLix merges
 * those lists by position into the existing company. Extension values are matched through a custom
 * field whose FieldName equals a meta's Description, compared case-insensitively, and the two
 * overrides route the base class's generic conversion calls to these methods.
 */
using PELDEBEX.ServerCluster.Sync;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyConvertService
        : SyncEntityConvertService<long, CompanyLong, WordPressCompany>,
            IWordPressCompanyConvertService
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(
            MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressUserPairService m_wordPressUserPairService;
        private readonly IWordPressCompanyCustomFieldService m_wordPressCompanyCustomFieldService;
        private readonly ICompanyMetaService m_companyMetaService;
        private readonly IDateTime m_datetime;

        /// <summary>
        /// Company metas keyed by their Description; the inbound path finds the meta for a
        /// WordPress field by looking up that field's FieldName here.
        /// </summary>
        private IDictionary<string, IEntityMeta> m_nameMetaDic;
        /// <summary>
        /// Company metas keyed by their Name, which is the key used in the company's own extension
        /// dictionary on the outbound path.
        /// </summary>
        private IDictionary<string, IEntityMeta> m_descMetaDic;
        /// <summary>
        /// WordPress custom fields keyed by FieldName, reached on the outbound path from a meta's
        /// Description.
        /// </summary>
        private IDictionary<string, WordPressCustomField> m_descDic;
        /// <summary>
        /// WordPress custom fields keyed by FieldId, which is the key of the WordPress company's
        /// extension dictionary on the inbound path.
        /// </summary>
        private IDictionary<string, WordPressCustomField> m_nameCustomFieldDic;
        /// <summary>
        /// Set by Initialize when any loaded custom field has a blank FieldId; the four tables are
        /// then left unbuilt, and both conversions throw as soon as they meet extension data.
        /// </summary>
        private bool m_conflictFlag;

        public WordPressCompanyConvertService(
            IWordPressUserPairService wordPressUserPairService,
            IWordPressCompanyCustomFieldService wordPressCompanyCustomFieldService,
            ICompanyMetaService companyMetaService,
            IDateTime datetime)
        {
            m_wordPressUserPairService = wordPressUserPairService;
            m_wordPressCompanyCustomFieldService = wordPressCompanyCustomFieldService;
            m_companyMetaService = companyMetaService;
            m_datetime = datetime;
        }

        /// <summary>
        /// Builds a log prefix from the type name and the company name, e.g.
        /// WordPressCompanyConvertServiceAcme - for a company named Acme, and falls back to the
        /// bare type name when there is no company.
        /// </summary>
        private string TraceId(CompanyLong companyLong)
        {
            if (companyLong?.Company == null)
                return GetType().Name;
            return GetType().Name + companyLong.Company.CompanyName + " - ";
        }

        private string TraceId(WordPressCompany wordPressCompany)
        {
            if (wordPressCompany == null)
                return GetType().Name;
            return GetType().Name + wordPressCompany.CompanyName + " - ";
        }

        /// <summary>
        /// Writes a company onto a WordPress record and creates the record when none is passed;
        /// throws if the company is missing or if either its creator or its last modifier has no
        /// WordPress user name.
        /// </summary>
        public WordPressCompany ConvertCompanyToWordPressCompany(CompanyLong companyLong,
            WordPressCompany wordPressCompany = null)
        {
            if (companyLong?.Company == null)
            {
                throw new ApplicationException("companyLong.Company is null");
            }

            var createUser = m_wordPressUserPairService.GetWordPressUserName(companyLong.Company.CreatedBy);
            var modifyUser = m_wordPressUserPairService.GetWordPressUserName(companyLong.Company.ModifiedBy);
            // Both users must resolve because the record's CreatedBy and ModifiedBy hold WordPress
            // user names; the error is logged with the trace prefix before the throw.
            if (string.IsNullOrWhiteSpace(createUser) || string.IsNullOrWhiteSpace(modifyUser))
            {
                var error = "ConvertCompanyToWordPressCompany createUser or modifyUser is empty";
                m_logger.LogError("{Id} {ErrorMessage}", TraceId(companyLong), error);
                throw new ApplicationException(error);
            }

            // Creator and creation time are set only on a new record, so an existing record keeps
            // its original values.
            if (wordPressCompany == null)
            {
                wordPressCompany = new WordPressCompany()
                {
                    CreatedBy = createUser,
                    CreatedOn = companyLong.Company.CreatedOn
                };
            }

            // A removed company is sent with Trash status rather than left out, and the inbound
            // path maps Trash back to IsRemoved.
            wordPressCompany.Status = companyLong.IsRemoved
                ? WordPressStatus.Trash
                : WordPressStatus.Active;

            // Each contact list is replaced with a fresh one, so entries dropped from the company
            // also disappear from the record.
            wordPressCompany.PostAddresses = new List<WordPressPostAddress>();
            foreach (var postAddress in companyLong.PostAddresses)
            {
                var wordPressPostAddress = WordPressSyncUtils.ToWordPressPostAddress(postAddress);
                wordPressCompany.PostAddresses.Add(wordPressPostAddress);
            }

            wordPressCompany.EmailAddresses = new List<WordPressEmailAddress>();
            foreach (var emailAddress in companyLong.EmailAddresses)
            {
                var wordPressEmailAddress = WordPressSyncUtils.ToWordPressEmailAddress(emailAddress);
                wordPressCompany.EmailAddresses.Add(wordPressEmailAddress);
            }

            wordPressCompany.PhoneNumbers = new List<WordPressPhoneNumber>();
            foreach (var phoneNumber in companyLong.PhoneNumbers)
            {
                var wordPressPhoneNumber = WordPressSyncUtils.ToWordPressPhoneNumber(phoneNumber);
                wordPressCompany.PhoneNumbers.Add(wordPressPhoneNumber);
            }

            wordPressCompany.Comment = companyLong.Company.Comment;
            wordPressCompany.CompanyName = companyLong.Company.CompanyName;
            wordPressCompany.Website = companyLong.Company.Homepage;

            // A company without an Extension object leaves the record's extension values
            // untouched.
            if (companyLong.Extension != null)
            {
                // In the conflict state the lookup tables were never built, so converting
                // extensions is refused outright.
                if (m_conflictFlag)
                    throw new ApplicationException("Name Conflict");
                foreach (var pair in companyLong.Extension.Extensions)
                {
                    // The extension key is a meta Name. Keys without a meta, or whose meta
                    // Description has no matching WordPress field, are skipped silently.
                    m_descMetaDic.TryGetValue(pair.Key, out var companyMeta);
                    if (companyMeta == null)
                        continue;
                    m_descDic.TryGetValue(companyMeta.Description, out var wpField);
                    if (wpField == null)
                        continue;

                    // Select fields hold a list of strings internally. A multi-select field
                    // receives the whole value as JSON, while a single-select field receives the
                    // first item, e.g. [Gold, Silver] becomes Gold; an empty list or a value that
                    // is not a string list becomes null.
                    if (wpField.DataType == WordPressCustomFieldType.Select)
                    {
                        if (wpField.AllowMultipleSelect)
                        {
                            wordPressCompany.Extensions[wpField.FieldId] = pair.Value.ToJson(null);
                        }
                        else
                        {
                            var list = pair.Value as IList<string>;
                            if (list != null && list.Count > 0)
                            {
                                wordPressCompany.Extensions[wpField.FieldId] = list[0];
                            }
                            else
                            {
                                wordPressCompany.Extensions[wpField.FieldId] = null;
                            }
                        }
                    }
                    else
                    {
                        // Other field types pass the value through unchanged, keyed by the
                        // WordPress FieldId.
                        wordPressCompany.Extensions[wpField.FieldId] = pair.Value;
                    }
                }
            }

            // Timestamp records when this conversion ran and is separate from the company's own
            // ModifiedOn.
            wordPressCompany.ModifiedBy = modifyUser;
            wordPressCompany.ModifiedOn = companyLong.Company.ModifiedOn;
            wordPressCompany.Timestamp = m_datetime.UtcNow;
            return wordPressCompany;
        }

        /// <summary>
        /// Writes a WordPress record onto a company and creates a company owned by the WordPress
        /// creator when none is passed; throws if either WordPress user has no internal user id,
        /// which shows up as Guid.Empty.
        /// </summary>
        public CompanyLong ConvertWordPressToJalneLix(WordPressCompany wordPressCompany,
            CompanyLong companyLong = null)
        {
            var createUserGuid = m_wordPressUserPairService.GetJalneLixUserId(wordPressCompany.CreatedBy);
            var modifyUserGuid = m_wordPressUserPairService.GetJalneLixUserId(wordPressCompany.ModifiedBy);
            if (createUserGuid == Guid.Empty || modifyUserGuid == Guid.Empty)
            {
                var error = "ConvertWordPressToJalneLix createUser or modifyUser is empty";
                m_logger.LogError("{Id} {ErrorMessage}", TraceId(wordPressCompany), error);
                throw new ApplicationException(error);
            }

            // A new company takes its creation time from the record's Timestamp and gets an IM
            // account typed as a company.
            if (companyLong == null)
            {
                companyLong = new CompanyLong
                {
                    Company = new PELDEBEX.ServerCluster.Entity.Company
                    {
                        OwnerId = createUserGuid,
                        CreatedOn = wordPressCompany.Timestamp,
                        CreatedBy = createUserGuid
                    },
                    IMAccount = new IMAccount {EntityType = EntityType.Company},
                    OwnerEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.User, createUserGuid)
                };
            }

            // Missing collections are created so that the positional merges below can index into
            // them and append to them.
            if (companyLong.PostAddresses == null)
            {
                companyLong.PostAddresses = new List<PostAddress>();
            }

            if (companyLong.EmailAddresses == null)
            {
                companyLong.EmailAddresses = new List<EmailAddress>();
            }

            if (companyLong.PhoneNumbers == null)
            {
                companyLong.PhoneNumbers = new List<PhoneNumber>();
            }

            if (companyLong.Extension == null)
            {
                companyLong.Extension = new CompanyExtension();
            }

            // Addresses are merged by position: entry i of the record overwrites entry i of the
            // company in place, and any extra record entries are appended as new objects.
            for (var i = 0; i < wordPressCompany.PostAddresses.Count; i++)
            {
                PostAddress ifPostAddress;
                if (i < companyLong.PostAddresses.Count)
                {
                    ifPostAddress = companyLong.PostAddresses[i];
                }
                else
                {
                    ifPostAddress = new PostAddress();
                    companyLong.PostAddresses.Add(ifPostAddress);
                }

                var wordPressPostAddress = wordPressCompany.PostAddresses[i];
                WordPressSyncUtils.ToJalneLixPostAddress(wordPressPostAddress, ifPostAddress);
            }

            // Trims surplus company entries from the end. Example: with 3 company addresses and 1
            // record address, i runs 3 then 2, removing indexes 2 and 1 and leaving only the
            // updated first entry.
            for (var i = companyLong.PostAddresses.Count; i > wordPressCompany.PostAddresses.Count; i--)
            {
                companyLong.PostAddresses.RemoveAt(i - 1);
            }

            // Email addresses go through the same update, append and trim-from-end merge.
            for (var i = 0; i < wordPressCompany.EmailAddresses.Count; i++)
            {
                EmailAddress ifEmailAddress;
                if (i < companyLong.EmailAddresses.Count)
                {
                    ifEmailAddress = companyLong.EmailAddresses[i];
                }
                else
                {
                    ifEmailAddress = new EmailAddress();
                    companyLong.EmailAddresses.Add(ifEmailAddress);
                }

                var wordPressEmailAddress = wordPressCompany.EmailAddresses[i];
                WordPressSyncUtils.ToJalneLixEmailAddress(wordPressEmailAddress, ifEmailAddress);
            }

            for (var i = companyLong.EmailAddresses.Count; i > wordPressCompany.EmailAddresses.Count; i--)
            {
                companyLong.EmailAddresses.RemoveAt(i - 1);
            }


            // Phone numbers follow the same positional merge.
            for (var i = 0; i < wordPressCompany.PhoneNumbers.Count; i++)
            {
                PhoneNumber ifPhoneNumber;
                if (i < companyLong.PhoneNumbers.Count)
                {
                    ifPhoneNumber = companyLong.PhoneNumbers[i];
                }
                else
                {
                    ifPhoneNumber = new PhoneNumber();
                    companyLong.PhoneNumbers.Add(ifPhoneNumber);
                }

                var wordPressPhoneNumber = wordPressCompany.PhoneNumbers[i];
                WordPressSyncUtils.ToJalneLixPhoneNumber(wordPressPhoneNumber, ifPhoneNumber);
            }

            for (var i = companyLong.PhoneNumbers.Count; i > wordPressCompany.PhoneNumbers.Count; i--)
            {
                companyLong.PhoneNumbers.RemoveAt(i - 1);
            }

            companyLong.Company.Comment = wordPressCompany.Comment;
            companyLong.Company.CompanyName = wordPressCompany.CompanyName;
            companyLong.Company.Homepage = wordPressCompany.Website;
            // Extensions are processed only when the record carries any, and company extension
            // values for fields absent from the record are kept.
            if (wordPressCompany.Extensions?.Count > 0)
            {
                if (m_conflictFlag)
                    throw new ApplicationException("Name Conflict");
                foreach (var pair in wordPressCompany.Extensions)
                {
                    // The record's key is a WordPress FieldId. The field's FieldName then selects
                    // the meta whose Description matches, and that meta's Name becomes the company
                    // extension key; unmatched keys are skipped.
                    m_nameCustomFieldDic.TryGetValue(pair.Key, out var wpField);
                    if (wpField == null)
                        continue;


                    m_nameMetaDic.TryGetValue(wpField.FieldName, out var ifMeta);
                    if (ifMeta == null)
                        continue;

                    // Multiple-select metas store a list. When multiple values are allowed, the
                    // value is parsed as a JSON string list, mirroring the outbound ToJson.
                    // Otherwise the trimmed text becomes a one-item list, e.g. ' Gold ' gives
                    // [Gold], and a blank or null value gives an empty list.
                    if (ifMeta.DataType == DataType.MultipleSelect)
                    {
                        if (ifMeta.AllowMultipleSelect)
                        {
                            companyLong.Extension.Extensions[ifMeta.Name] =
                                ((string) pair.Value).FromJson<IList<string>>(null);
                        }
                        else
                        {
                            var s = pair.Value?.ToString().Trim();
                            var list = !string.IsNullOrWhiteSpace(s) ? new List<string> {s} : new List<string>();
                            companyLong.Extension.Extensions[ifMeta.Name] = list;
                        }
                    }
                    else
                    {
                        companyLong.Extension.Extensions[ifMeta.Name] = pair.Value;
                    }
                }
            }

            // ModifiedOn is set to the time of this conversion, not to the record's ModifiedOn.
            companyLong.Company.ModifiedBy = modifyUserGuid;
            companyLong.Company.ModifiedOn = m_datetime.UtcNow;
            // Trash status marks the company as removed, and any other status clears the flag.
            companyLong.Company.IsRemoved = wordPressCompany.Status == WordPressStatus.Trash;
            return companyLong;
        }

        /// <summary>
        /// Runs the base initialization first, then fills the lookup tables from the custom fields
        /// and the company metas.
        /// </summary>
        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);
            var list = m_wordPressCompanyCustomFieldService.LoadAllFromDB();
            // A single custom field with a blank FieldId puts the service into the conflict state,
            // and that field's FieldName is logged.
            var field = list.FirstOrDefault(e => string.IsNullOrWhiteSpace(e.FieldId));
            m_conflictFlag = field != null;
            if (!m_conflictFlag)
            {
                // Keys compare case-insensitively, and a later entry with a duplicate key
                // overwrites the earlier one.
                m_descDic = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
                m_nameCustomFieldDic = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);

                foreach (var item in list)
                {
                    m_descDic[item.FieldName] = item;
                    m_nameCustomFieldDic[item.FieldId] = item;
                }

                m_nameMetaDic = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                m_descMetaDic = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                // Both meta tables are filled from one load, so each meta is reachable by its
                // Description and by its Name.
                foreach (var meta in m_companyMetaService.LoadAll(false))
                {
                    m_nameMetaDic[meta.Description] = meta;
                    m_descMetaDic[meta.Name] = meta;
                }
            }
            else
            {
                m_logger.LogError("Name Conflict {ErrorName}",
                    field?.FieldName);
            }
        }

        /// <summary>
        /// Adapts the base class's generic call; the sync config is not used.
        /// </summary>
        public override CompanyLong ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressCompany externalEntity,
            CompanyLong jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Adapts the base class's generic outbound call; the sync config is not used.
        /// </summary>
        public override WordPressCompany ConvertJalneLixToExternal(SyncConfig syncConfig, CompanyLong jalneLixEntity,
            WordPressCompany externalEntity = null)
        {
            return ConvertCompanyToWordPressCompany(jalneLixEntity, externalEntity);
        }
    }
}
