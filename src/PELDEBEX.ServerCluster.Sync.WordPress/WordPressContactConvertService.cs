/*
 * Converts contacts in both directions between the internal ContactLong form and WordPressContact,
 * for the generic sync framework. Initialize must run before any contact with extension values is
 * converted, because the custom field and contact meta lookups are built only there. Both
 * directions first resolve the creating and modifying users through the user pair service and
 * throw when either has no mapping. Extension values are matched by joining contact meta Name or
 * Description with the WordPress field FieldName or FieldId, and keys with no match are dropped.
 * The two overrides at the end route the base class's conversion calls to these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactConvertService : SyncEntityConvertService<long, ContactLong, WordPressContact>, IWordPressContactConvertService
    {
        /// <summary>
        /// Shared by all instances; the log category is the declaring type, found by reflection.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IWordPressUserPairService _wordPressUserPairService;
        private readonly IWordPressContactCustomFieldService _wordPressContactCustomFieldService;
        private readonly IContactMetaService _contactMetaService;
        private readonly IDateTime _datetime;
        /// <summary>
        /// Contact meta keyed by Description and by Name, both case-insensitive and filled only in
        /// Initialize; the Description is what matches a WordPress field name.
        /// </summary>
        private IDictionary<string, IEntityMeta> _contactMetaByDescription;
        private IDictionary<string, IEntityMeta> _contactMetaByName;
        /// <summary>
        /// WordPress custom fields keyed by FieldName and by FieldId, case-insensitive, filled only
        /// when Initialize finds that every field has an id.
        /// </summary>
        private IDictionary<string, WordPressCustomField> _customFieldByName;
        private IDictionary<string, WordPressCustomField> _customFieldById;
        /// <summary>
        /// True when Initialize found a custom field with a blank FieldId; the lookups are then
        /// left unbuilt, and any conversion that carries extension values throws.
        /// </summary>
        private bool _postFieldSync;

        public WordPressContactConvertService(IWordPressUserPairService wordPressUserPairService, IWordPressContactCustomFieldService wordPressContactCustomFieldService, IContactMetaService contactMetaService, IDateTime datetime)
        {
            _wordPressUserPairService = wordPressUserPairService;
            _wordPressContactCustomFieldService = wordPressContactCustomFieldService;
            _contactMetaService = contactMetaService;
            _datetime = datetime;
        }

        /// <summary>
        /// Log context of the class name plus first and last name, or the bare class name when the
        /// contact or its Contact is null.
        /// </summary>
        private string GetLogData(ContactLong a)
        {
            if (a?.Contact == null)
            {
                return GetType().Name;
            }

            return GetType().Name + "(" + a.Contact.FirstName + ":" + a.Contact.LastName + ")";
        }

        /// <summary>
        /// Same context for the WordPress side; a null contact gives only the class name.
        /// </summary>
        private string GetLogData(WordPressContact a)
        {
            if (a == null)
            {
                return GetType().Name;
            }

            return GetType().Name + "(" + a.FirstName + ":" + a.LastName + ")";
        }

        /// <summary>
        /// Fills a WordPress contact from an internal one, reusing the given target or creating a
        /// new one. Throws when Contact is null or either user is unmapped. Address, email and
        /// phone lists are rebuilt from scratch, so entries already on a reused target are replaced
        /// rather than merged.
        /// </summary>
        public WordPressContact ConvertContactToWordPressContact(ContactLong contactLong, WordPressContact wordPressContact = null)
        {
            if (contactLong?.Contact == null)
            {
                throw new ApplicationException("contactLong has null Contact property");
            }

            // Checks if the user has been mapped to wordPress
            string createdBy = _wordPressUserPairService.GetWordPressUserName(contactLong.Contact.CreatedBy);
            string modifiedBy = _wordPressUserPairService.GetWordPressUserName(contactLong.Contact.ModifiedBy);

            // A blank name from the pair service means that user has no WordPress mapping, so
            // conversion stops here with a logged error.
            if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
            {
                string error = "Please map the user before sync";
                _logger.LogError("{Context} - {Error}", GetLogData(contactLong), error);
                throw new ApplicationException(error);
            }

            _logger.LogDebug("Convert contact {ContactId} for user {UserId}", contactLong.Contact.Id, createdBy);

            // CreatedBy and CreatedOn are set only on a new target, so a reused WordPress record
            // keeps its own creation data.
            if (wordPressContact == null)
            {
                wordPressContact = new WordPressContact
                {
                    CreatedBy = createdBy,
                    CreatedOn = contactLong.Contact.CreatedOn
                };
            }

            // A removed contact maps to Trash; anything else becomes Active.
            wordPressContact.Status = contactLong.IsRemoved ? WordPressStatus.Trash : WordPressStatus.Active;

            wordPressContact.PostAddresses = new List<WordPressPostAddress>();
            foreach (PostAddress postAddress in contactLong.PostAddresses)
            {
                WordPressPostAddress elem = WordPressSyncUtils.ToWordPressPostAddress(postAddress);

                wordPressContact.PostAddresses.Add(elem);
            }

            wordPressContact.EmailAddresses = new List<WordPressEmailAddress>();
            foreach (EmailAddress emailAddress in contactLong.EmailAddresses)
            {
                var elem = WordPressSyncUtils.ToWordPressEmailAddress(emailAddress);

                wordPressContact.EmailAddresses.Add(elem);
            }

            wordPressContact.PhoneNumbers = new List<WordPressPhoneNumber>();
            foreach (PhoneNumber phoneNumber in contactLong.PhoneNumbers)
            {
                var elem = WordPressSyncUtils.ToWordPressPhoneNumber(phoneNumber);

                wordPressContact.PhoneNumbers.Add(elem);
            }

            wordPressContact.Comment = contactLong.Contact.Comment;
            wordPressContact.FirstName = contactLong.Contact.FirstName;
            wordPressContact.JobTitle = contactLong.Contact.JobTitle;
            wordPressContact.LastName = contactLong.Contact.LastName;
            wordPressContact.MiddleName = contactLong.Contact.MiddleName;
            wordPressContact.Prefix = contactLong.Contact.Prefix;
            wordPressContact.Website = contactLong.Contact.Homepage;

            if (contactLong.Extension != null)
            {
                // When a field lacked an id the lookups were never built, so this throws before
                // the dictionaries below are read.
                if (_postFieldSync)
                {
                    throw new ApplicationException("Trying to sync contact with extension, but wordpress field has not been synced - this should have never happed, so contact an admin!");
                }

                foreach (KeyValuePair<string, object> pair in contactLong.Extension.Extensions)
                {
                    // Join path: extension key to meta by Name, meta Description to WordPress
                    // field by FieldName, value stored under that field's FieldId. For example,
                    // key "region" whose meta Description is "Region" lands under the id of the
                    // field named "region", since matching ignores case.
                    _contactMetaByName.TryGetValue(pair.Key, out IEntityMeta meta);
                    if (meta == null)
                    {
                        continue;
                    }

                    _customFieldByName.TryGetValue(meta.Description, out WordPressCustomField wpCustomField);

                    if (wpCustomField == null)
                    {
                        continue;
                    }

                    // Multi-select fields keep the whole value as JSON. Single-select fields take
                    // the first item of a string list, so ["A","B"] gives "A"; an empty list, or a
                    // value that is not a string list, gives null.
                    if (wpCustomField.DataType == WordPressCustomFieldType.Select)
                    {
                        if (wpCustomField.AllowMultipleSelect)
                        {
                            // store as JSON array
                            wordPressContact.Extensions[wpCustomField.FieldId] = JsonUtils.ToJson(pair.Value);
                        }
                        else
                        {
                            // store as single item
                            var c = pair.Value as IList<string>;
                            if (c != null && c.Count > 0)
                            {
                                wordPressContact.Extensions[wpCustomField.FieldId] = c[0];
                            }
                            else
                            {
                                wordPressContact.Extensions[wpCustomField.FieldId] = null;
                            }
                        }
                    }
                    else
                    {
                        // Every other field type is copied unchanged.
                        wordPressContact.Extensions[wpCustomField.FieldId] = pair.Value;
                    }
                }
            }

            wordPressContact.ModifiedBy = modifiedBy;
            wordPressContact.ModifiedOn = contactLong.Contact.ModifiedOn;
            // Timestamp is the conversion time from the injected clock, not the contact's
            // ModifiedOn.
            wordPressContact.Timestamp = _datetime.UtcNow;

            return wordPressContact;
        }

        /// <summary>
        /// Fills an internal contact from a WordPress one, reusing the given target or creating one
        /// owned by the creating user. Throws when either WordPress user resolves to Guid.Empty.
        /// Unlike the forward direction, lists are merged into the existing entries instead of
        /// being rebuilt.
        /// </summary>
        public ContactLong ConvertWordPressToJalneLix(WordPressContact wordPressContact, ContactLong contactLong = null)
        {
            // Checks if the user has been mapped to wordPress
            Guid createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressContact.CreatedBy);
            Guid modifiedBy = _wordPressUserPairService.GetJalneLixUserId(wordPressContact.ModifiedBy);

            if (createdBy == Guid.Empty || modifiedBy == Guid.Empty)
            {
                string error = "Please map the user before sync";
                _logger.LogError("{Context} - {Error}", GetLogData(wordPressContact), error);
                throw new ApplicationException(error);
            }

            if (contactLong == null)
            {
                // A new contact takes owner and creator from the mapped creator and its creation
                // time from the WordPress Timestamp, with an IM account typed as Contact and a
                // User owner entity.
                contactLong = new ContactLong
                {
                    Contact = new PELDEBEX.ServerCluster.Entity.Contact
                    {
                        OwnerId = createdBy,
                        CreatedOn = wordPressContact.Timestamp,
                        CreatedBy = createdBy
                    },
                    IMAccount = new IMAccount
                    {
                        EntityType = EntityType.Contact
                    },
                    OwnerEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.User, createdBy)
                };
            }

            // Missing lists and the extension holder are created here so the merges below can
            // index into them and add to them.
            if (contactLong.PostAddresses == null)
            {
                contactLong.PostAddresses = new List<PostAddress>();
            }
            if (contactLong.EmailAddresses == null)
            {
                contactLong.EmailAddresses = new List<EmailAddress>();
            }
            if (contactLong.PhoneNumbers == null)
            {
                contactLong.PhoneNumbers = new List<PhoneNumber>();
            }
            if (contactLong.Extension == null)
            {
                contactLong.Extension = new ContactExtension();
            }

            // Merge by position: existing entries are updated in place and extra source entries
            // are appended. Then the trim loop removes surplus entries; for example, 3 target
            // addresses and 1 source address update index 0, then remove indexes 2 and 1, leaving
            // 1.
            for (int index = 0; index < wordPressContact.PostAddresses.Count; ++index)
            {
                PostAddress a;
                if (index < contactLong.PostAddresses.Count)
                {
                    a = contactLong.PostAddresses[index];
                }
                else
                {
                    a = new PostAddress();
                    contactLong.PostAddresses.Add(a);
                }

                WordPressSyncUtils.ToJalneLixPostAddress(wordPressContact.PostAddresses[index], a);
            }

            // Removes from the tail down so the remaining indexes stay valid.
            for (int index = contactLong.PostAddresses.Count; index > wordPressContact.PostAddresses.Count; --index)
            {
                contactLong.PostAddresses.RemoveAt(index - 1);
            }

            // Same positional merge and trim as for post addresses.
            for (int index = 0; index < wordPressContact.EmailAddresses.Count; ++index)
            {
                EmailAddress a;
                if (index < contactLong.EmailAddresses.Count)
                {
                    a = contactLong.EmailAddresses[index];
                }
                else
                {
                    a = new EmailAddress();
                    contactLong.EmailAddresses.Add(a);
                }

                WordPressSyncUtils.ToJalneLixEmailAddress(wordPressContact.EmailAddresses[index], a);
            }

            for (int index = contactLong.EmailAddresses.Count; index > wordPressContact.EmailAddresses.Count; --index)
            {
                contactLong.EmailAddresses.RemoveAt(index - 1);
            }

            // Same positional merge and trim as for post addresses.
            for (int index = 0; index < wordPressContact.PhoneNumbers.Count; ++index)
            {
                PhoneNumber a;
                if (index < contactLong.PhoneNumbers.Count)
                {
                    a = contactLong.PhoneNumbers[index];
                }
                else
                {
                    a = new PhoneNumber();
                    contactLong.PhoneNumbers.Add(a);
                }

                WordPressSyncUtils.ToJalneLixPhoneNumber(wordPressContact.PhoneNumbers[index], a);
            }

            for (int index = contactLong.PhoneNumbers.Count; index > wordPressContact.PhoneNumbers.Count; --index)
            {
                contactLong.PhoneNumbers.RemoveAt(index - 1);
            }

            // Only comment, first name, last name and prefix are read back; job title, middle name
            // and website go out in the other direction but are not copied in here.
            contactLong.Contact.Comment = wordPressContact.Comment;
            contactLong.Contact.FirstName = wordPressContact.FirstName;
            contactLong.Contact.LastName = wordPressContact.LastName;
            contactLong.Contact.Prefix = wordPressContact.Prefix;

            // The null-conditional count skips this block for a null or empty extension map.
            if (wordPressContact.Extensions?.Count > 0)
            {
                if (_postFieldSync)
                {
                    throw new ApplicationException("Trying to sync contact with extension, but wordpress field has not been synced - this should have never happed, so contact an admin!");
                }

                foreach (KeyValuePair<string, object> pair in wordPressContact.Extensions)
                {
                    // Reverse join: WordPress FieldId to field, FieldName to meta by Description,
                    // value stored under that meta's Name.
                    _customFieldById.TryGetValue(pair.Key, out WordPressCustomField wpCustomField);
                    if (wpCustomField == null)
                    {
                        continue;
                    }

                    _contactMetaByDescription.TryGetValue(wpCustomField.FieldName, out IEntityMeta meta);

                    if (meta == null)
                    {
                        continue;
                    }

                    // With AllowMultipleSelect the value is cast to string and parsed as a JSON
                    // string list. Otherwise the trimmed text becomes a one-item list, so "  Gold
                    // " gives ["Gold"], while null or blank text gives an empty list.
                    if (meta.DataType == DataType.MultiSelectDropDown)
                    {
                        if (meta.AllowMultipleSelect)
                        {
                            // read from JSON array
                            contactLong.Extension.Extensions[meta.Name] = JsonUtils.FromJson<IList<string>>((string)pair.Value);
                        }
                        else
                        {
                            // store as single item
                            string str = pair.Value?.ToString().Trim();
                            IList<string> list = new List<string>() { str }; ;
                            if (string.IsNullOrWhiteSpace(str))
                            {
                                list = new List<string>();
                            }

                            contactLong.Extension.Extensions[meta.Name] = list;
                        }
                    }
                    else
                    {
                        // Every other meta type is copied unchanged.
                        contactLong.Extension.Extensions[meta.Name] = pair.Value;
                    }
                }
            }

            // ModifiedOn is the conversion time from the injected clock, not a WordPress value;
            // IsRemoved follows the Trash status.
            contactLong.Contact.ModifiedBy = modifiedBy;
            contactLong.Contact.ModifiedOn = _datetime.UtcNow;
            contactLong.Contact.IsRemoved = wordPressContact.Status == WordPressStatus.Trash;

            return contactLong;
        }

        /// <summary>
        /// Runs the base setup, then loads every stored WordPress custom field. If any field has a
        /// blank FieldId, _postFieldSync is set, no lookup is built, and that field's name is
        /// logged. Otherwise fields and contact meta are indexed.
        /// </summary>
        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);

            IList<WordPressCustomField> wpcfs = _wordPressContactCustomFieldService.LoadAllFromDB();
            WordPressCustomField wpcf = wpcfs.FirstOrDefault(e => String.IsNullOrWhiteSpace(e.FieldId));
            _postFieldSync = wpcf != null;

            if (!_postFieldSync)
            {
                _customFieldByName = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
                _customFieldById = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);

                // A duplicate name or id overwrites an earlier entry, so the last one loaded wins.
                foreach (WordPressCustomField e in wpcfs)
                {
                    _customFieldByName[e.FieldName] = e;
                    _customFieldById[e.FieldId] = e;
                }

                _contactMetaByDescription = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                _contactMetaByName = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                // The foreach casts each item to ContactMeta; a duplicate Description or Name
                // overwrites the earlier entry.
                foreach (ContactMeta c in _contactMetaService.LoadAll(false))
                {
                    _contactMetaByDescription[c.Description] = c;
                    _contactMetaByName[c.Name] = c;
                }
            }
            else
            {
                _logger.LogError("Missing Wordpress field {WordPressField}", wpcf?.FieldName);
            }
        }

        /// <summary>
        /// Entry point for the sync framework; syncConfig is not passed on to the conversion.
        /// </summary>
        public override ContactLong ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressContact externalEntity, ContactLong jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Entry point for the other direction; syncConfig is likewise not used.
        /// </summary>
        public override WordPressContact ConvertJalneLixToExternal(SyncConfig syncConfig, ContactLong jalneLixEntity, WordPressContact externalEntity = null)
        {
            return ConvertContactToWordPressContact(jalneLixEntity, externalEntity);
        }
    }
}
