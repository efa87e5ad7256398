/*
 * Converts contacts in both directions between an Outlook contact model and a JalneLix contact
 * model during sync. Initialize must run first. It stores the Outlook sync settings and caches the
 * synced category pairs, and both conversion methods read that cache and those settings.
 * ConvertExternalToJalneLix merges Outlook data into an existing or new JalneLix contact: it
 * reuses matching e-mail, phone and address records, collects category and company links, and
 * marks how the photo changed. ConvertJalneLixToExternal copies fields, lists, the photo, synced
 * category names and company names back onto an Outlook contact. When objects are passed in, both
 * methods change those objects and return them.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    using EmailAddress = PELDEBEX.ServerCluster.Property.EmailAddress;
    using PostAddress = PELDEBEX.ServerCluster.Property.PostAddress;
    using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;

    /// <summary>
    /// This service will convert Contact between Outlook and JalneLix
    /// </summary>
    public class OutlookContactConverter : IOutlookContactConverter
    {
        /// <summary>
        /// Created from the injected factory in the constructor.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Synced category header pairs, keyed by the JalneLix category id
        /// </summary>
        private IDictionary<Guid, OutlookSyncCategoryHeaderPair> _cachedContactCategoryPairs;

        /// <summary>
        /// Marks an empty date. On the way in, an Outlook birthday or anniversary equal to it
        /// becomes default. On the way out, a default birthday is written back as this value, so
        /// empty dates keep the same form across a round trip.
        /// </summary>
        private static readonly DateTime DefaultDate = new DateTime(4501, 1, 1);

        /// <summary>
        /// Loads the related category and company ids of a contact. Called on every conversion for
        /// which a contact id is known.
        /// </summary>
        private readonly IEntityRelationService _entityRelationService;

        private readonly ICategoryService _categoryService;

        /// <summary>
        /// Resolves Outlook company names to ids, and ids back to company items.
        /// </summary>
        private readonly ICompanyService _companyService;

        /// <summary>
        /// Only used to adjust the region of post addresses that are created from Outlook.
        /// </summary>
        private readonly IAddressService _addressService;

        /// <summary>
        /// Source of the category header pairs that Initialize caches.
        /// </summary>
        private readonly IOutlookSyncCategoryHeaderIdPairRepositoryService _outlookSyncCategoryHeaderIdPairRepositoryService;

        /// <summary>
        /// Set by Initialize. Stays null when the config passed there is not an OutlookSyncConfig,
        /// and both conversions read its flags.
        /// </summary>
        private OutlookSyncConfig _outlookSyncConfig;

        /// <summary>
        /// Only stores the injected services. No sync state exists until Initialize is called.
        /// </summary>
        public OutlookContactConverter
        (
            ILoggerFactory loggerFactory,
            ICategoryService categoryService,
            IEntityRelationService entityRelationService,
            ICompanyService companyService,
            IAddressService addressService,
            IOutlookSyncCategoryHeaderIdPairRepositoryService outlookSyncCategoryHeaderIdPairRepositoryService
        )
        {
            this._categoryService = categoryService;

            this._entityRelationService = entityRelationService;

            this._companyService = companyService;

            this._addressService = addressService;

            this._outlookSyncCategoryHeaderIdPairRepositoryService = outlookSyncCategoryHeaderIdPairRepositoryService;

            _logger = loggerFactory.CreateLogger<OutlookContactConverter>();
        }

        /// <summary>
        /// Must be called before either conversion, and again for each sync run, because it sets
        /// both the config field and the category cache.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
            // The "as" cast leaves the field null for any other SyncConfig type. UserId is still
            // read from the base config below.
            _outlookSyncConfig = syncConfig as OutlookSyncConfig;
            // Only pairs with a non-empty JalneLix id, a non-default external id and a state other
            // than Void are cached, so every later lookup treats other pairs as not synced.
            // Loading again replaces the whole cache for the given user.
            var t = _outlookSyncCategoryHeaderIdPairRepositoryService.LoadAllHeaderPairFromDatabase(syncConfig.UserId);
            _cachedContactCategoryPairs = new Dictionary<Guid, OutlookSyncCategoryHeaderPair>();
            foreach (var pair in t)
            {
                if (pair.JalneLixId != Guid.Empty
                    && !pair.ExternalId.IsDefault()
                    && pair.HeaderPairState != HeaderPairState.Void)
                {
                    _cachedContactCategoryPairs[pair.JalneLixId] = pair;
                }
            }
        }

        /// <summary>
        /// Merges an Outlook contact into an existing JalneLix contact, or into a new contact owned
        /// by the sync user when none is given. Existing e-mail, phone and address entries are
        /// reused where their text matches, so their ids and other fields are kept.
        /// </summary>
        public OutlookSyncJalneLixContact ConvertExternalToJalneLix(
            SyncConfig syncConfig,
            OutlookSyncContact externalEntity,
            OutlookSyncJalneLixContact jalneLixEntity = null)
        {
            // Only the Entry of the Outlook wrapper is checked here. A missing Entry or wrapper is
            // logged and raised as an ApplicationException, and nothing has been changed at that
            // point.
            if (externalEntity?.Entry == null)
            {
                _logger.LogError("Outlook external entity is null!");
                throw new ApplicationException("Outlook external entity is null!");
            }

            /* Create a empty model to store the converted value from Outlook */

            if (jalneLixEntity?.Entity == null)
            {
                // A new contact is owned and created by the sync user, with a creation time in
                // UTC. Its Id stays empty, so the relation lookups below are skipped for it.
                var userId = syncConfig.UserId;

                var contactLong = new ContactLong
                {
                    Contact = new Contact
                    {
                        OwnerId = userId,
                        CreatedOn = DateTime.UtcNow,
                        CreatedBy = userId
                    },
                    OwnerEntity = new ServerCluster.Object.Entity(EntityType.User, userId)
                };

                jalneLixEntity = new OutlookSyncJalneLixContact
                {
                    Entity = contactLong
                };
            }

            // The null lists are replaced with empty ones so that the indexing loops and the
            // Extensions writes below can run on contacts that were never loaded with them.
            var contact = jalneLixEntity.Entity;
            if (contact.PostAddresses == null)
            {
                contact.PostAddresses = new List<PostAddress>();
            }

            if (contact.EmailAddresses == null)
            {
                contact.EmailAddresses = new List<EmailAddress>();
            }

            if (contact.PhoneNumbers == null)
            {
                contact.PhoneNumbers = new List<PhoneNumber>();
            }

            if (contact.BusinessEntities == null)
            {
                contact.BusinessEntities = new List<ServerCluster.Object.Entity>();
            }

            if (contact.Extension == null)
            {
                contact.Extension = new ContactExtension();
            }

            /* Convert Category in outlook -> Category on JalneLix */
            {
                // The category list is rebuilt from scratch on every call, so any value set
                // earlier on the wrapper is discarded.
                jalneLixEntity.Categories = new List<Guid>();
            }

            // Only a saved contact (non-empty Id) has relations to load. A new contact starts with
            // no existing categories.
            var existCategoryIds = contact.Contact.Id != Guid.Empty
                ? _entityRelationService.LoadAllRelationIds(EntityType.Contact, contact.Contact.Id, EntityType.Category, EntityRelationType.GeneralRelation)
                : new List<Guid>();

            /* Category will save as entity in memory, will be handle by user */
            foreach (var existCategoryId in existCategoryIds)
            {
                // Existing categories that are not synced are kept as they are. Synced ones are
                // left out here and come back only if Outlook still names them, so removing a
                // synced category in Outlook removes the link. For example, existing {A synced, B
                // unsynced} with Outlook naming nothing gives [B].
                if (!_cachedContactCategoryPairs.ContainsKey(existCategoryId))
                {
                    jalneLixEntity.Categories.Add(existCategoryId);
                }
            }

            if (externalEntity.OutlookContact.CategoryNames != null &&
                externalEntity.OutlookContact.CategoryNames.Count > 0)
            {
                foreach (var externalCategoryName in externalEntity.OutlookContact.CategoryNames)
                {
                    // Guid.Empty means that no synced category matched this name yet.
                    var firstCategoryId = Guid.Empty;

                    /* Category must be match name/type/owner */
                    var jalneLixCategory = CommonDB.GetEntityItemsFromName(EntityType.Category, externalCategoryName, true);
                    if (jalneLixCategory.Count == 0)
                        //If a category is not created by current user and it's not public, result1 will be 0  
                    {
                        jalneLixCategory = CommonDB.GetEntityItemsFromName(EntityType.Category, externalCategoryName, false); //Need to create a category before sync Task, with user1 category not work for second user.
                    }

                    // An Outlook name with no matching category, or whose matches are all
                    // unsynced, is ignored. No category is created here.
                    if (jalneLixCategory.Count > 0) /* Exist category */
                    {
                        foreach (var synced in jalneLixCategory)
                        {
                            // When several categories share the name, the first one found in the
                            // synced cache wins and the rest are skipped.
                            if (_cachedContactCategoryPairs.ContainsKey(synced.Id))
                            {
                                firstCategoryId = synced.Id;
                                break;
                            }
                        }

                        if (firstCategoryId != Guid.Empty)
                        {
                            jalneLixEntity.Categories.Add(firstCategoryId);
                        }
                    }
                }
            }

            // Two company modes. Normally companies are links resolved by name. With
            // OutlookSyncCompanyAsCustomFields, the single Outlook company name goes into the
            // "Company" extension and the existing links are kept untouched.
            if (!_outlookSyncConfig.OutlookSyncCompanyAsCustomFields)
            {
                /* Convert company link */
                if (_outlookSyncConfig.OutlookSyncUpdateContactDoNotRemoveCompanyLink && contact.Contact.Id != Guid.Empty)
                {
                    // With this flag on a saved contact, every current company link is carried
                    // over, so a company that Outlook no longer lists is still linked. Without it,
                    // ExistCompanies is filled only from the Outlook names below.
                    var existCompanyIds = _entityRelationService.LoadAllRelationIds(
                        EntityType.Contact, contact.Contact.Id,
                        EntityType.Company, EntityRelationType.GeneralRelation);
                    foreach (var item in existCompanyIds)
                    {
                        jalneLixEntity.ExistCompanies.Add(item);
                    }
                }
                if (externalEntity.OutlookContact.CompanyNames != null &&
                    externalEntity.OutlookContact.CompanyNames.Count > 0)
                {
                    foreach (var externalCompanyName in externalEntity.OutlookContact.CompanyNames)
                    {
                        var companyId = Guid.Empty;
                        // For example, two companies named "Acme" give a count of 2, so the
                        // earliest created one is chosen. One match is used directly, and none
                        // falls through to NewCompanies.
                        var companyIds = _companyService.GetCompaniesFromName(externalCompanyName);
                        if (companyIds.Count > 1)
                        {
                            companyId = _companyService.LoadFirstCreatedCompanyId(companyIds);
                        }
                        else if (companyIds.Count == 1)
                        {
                            companyId = companyIds[0];
                        }

                        if (companyId == Guid.Empty)
                        {
                            // Unknown names are passed on as plain strings in NewCompanies, so
                            // that companies can be created from them after this method returns.
                            jalneLixEntity.NewCompanies.Add(externalCompanyName);
                        }
                        else
                        {
                            // Adding only when absent keeps a company that is already linked, or
                            // named twice in Outlook, from appearing twice.
                            if (!jalneLixEntity.ExistCompanies.Contains(companyId))
                            {
                                jalneLixEntity.ExistCompanies.Add(companyId);
                            }
                        }
                    }
                }
            }
            else
            {
                /* Convert company link */
                if (contact.Contact.Id != Guid.Empty)
                {
                    // In custom-field mode every existing link is kept for a saved contact,
                    // whatever the flag above says.
                    var existCompanyIds = _entityRelationService.LoadAllRelationIds(
                        EntityType.Contact, contact.Contact.Id,
                        EntityType.Company, EntityRelationType.GeneralRelation);

                    foreach (var item in existCompanyIds)
                    {
                        jalneLixEntity.ExistCompanies.Add(item);
                    }
                }

                // Only the single CompanyName is used in this mode. The CompanyNames list is
                // ignored.
                contact.Extension.Extensions["Company"] = externalEntity.OutlookContact.CompanyName;
            }


            /* Convert Contact */
            contact.Contact.FirstName = externalEntity.OutlookContact.FirstName?.Trim();
            // First and last names and the body are trimmed. Middle name, job title, title and
            // webpage are copied as they are, null included.
            contact.Contact.LastName = externalEntity.OutlookContact.LastName?.Trim();
            contact.Contact.MiddleName = externalEntity.OutlookContact.MiddleName;
            contact.Contact.JobTitle = externalEntity.OutlookContact.JobTitle;
            contact.Contact.Prefix = externalEntity.OutlookContact.Title;
            contact.Contact.Homepage = externalEntity.OutlookContact.Webpage;
            contact.Contact.Comment = externalEntity.OutlookContact.Body?.Trim();

            // The result list replaces contact.EmailAddresses at the end, so an existing address
            // that Outlook no longer has is dropped.
            var emailAddresses = new List<EmailAddress>();
            // Groups the existing addresses by their text, ignoring case, so that the Outlook
            // addresses below can reuse those records with their ids.
            var dicCachedEmailAdd = new Dictionary<string, IList<EmailAddress>>(StringComparer.OrdinalIgnoreCase);
            foreach (var emailAddress in contact.EmailAddresses)
            {
                if (!dicCachedEmailAdd.TryGetValue(emailAddress.Email, out var sameEmailAddresses))
                {
                    sameEmailAddresses = new List<EmailAddress>();
                    dicCachedEmailAdd.Add(emailAddress.Email, sameEmailAddresses);
                }

                sameEmailAddresses.Add(emailAddress);
            }

            foreach (var outlookEmail in externalEntity.OutlookContact.EmailAddresses)
            {
                // A key whose list was emptied by earlier label matches counts as no match, so the
                // Outlook address becomes a new record.
                if (dicCachedEmailAdd.TryGetValue(outlookEmail.EmailAddr, out var emailsInList) && emailsInList.Count > 0)
                {
                    // A record with the same label is reused and taken out of the list. Several
                    // Outlook entries with the same address can therefore each claim a different
                    // existing record.
                    var sameLabelEmail = emailsInList.FirstOrDefault(e => StringUtils.EqualsInvariant(e.Label, outlookEmail.Label));
                    if (sameLabelEmail != null)
                    {
                        emailAddresses.Add(sameLabelEmail);

                        emailsInList.Remove(sameLabelEmail);
                    }
                    else
                    {
                        // With no label match, the first record is reused under the Outlook label
                        // and the whole key is removed. For example, existing a@x "Work" and
                        // "Home" with Outlook a@x "Home" then a@x "Other": "Home" is reused, then
                        // "Work" is relabeled "Other", and a third a@x would be new.
                        var firstEmailAddress = emailsInList[0];

                        firstEmailAddress.Label = outlookEmail.Label;

                        emailAddresses.Add(firstEmailAddress);

                        // one time use
                        dicCachedEmailAdd.Remove(outlookEmail.EmailAddr);
                    }
                }
                else
                {
                    /* New Email */
                    var emailAddress = new EmailAddress
                    {
                        Email = outlookEmail.EmailAddr,
                        Label = outlookEmail.Label
                    };
                    // A new record has an empty id and only the address and label set.
                    emailAddresses.Add(emailAddress);
                }
            }

            // Reused records keep their IsDefault flag. Only when none of them has it is the first
            // address in Outlook order made the default.
            var isDefaultEmailAdd = emailAddresses.Any(e => e.IsDefault);
            if (emailAddresses.Count > 0 && !isDefaultEmailAdd)
            {
                emailAddresses[0].IsDefault = true;
            }

            contact.EmailAddresses = emailAddresses;

            var phoneNumbers = new List<PhoneNumber>();
            // Existing numbers are keyed by their string form, ignoring case. An Outlook number
            // matches only when its raw text equals that string, which is the same form
            // ConvertJalneLixToExternal writes to Outlook.
            var dicCachedPhone = new Dictionary<string, IList<PhoneNumber>>(StringComparer.OrdinalIgnoreCase);
            foreach (var phoneNumber in contact.PhoneNumbers)
            {
                if (!dicCachedPhone.TryGetValue($"{phoneNumber}", out var samePhoneNumbers))
                {
                    samePhoneNumbers = new List<PhoneNumber>();
                    dicCachedPhone.Add($"{phoneNumber}", samePhoneNumbers);
                }

                samePhoneNumbers.Add(phoneNumber);
            }

            foreach (var phone in externalEntity.OutlookContact.PhoneNumbers)
            {
                // Matching, label preference and one-time key removal follow the same rules as the
                // e-mail addresses above.
                if (dicCachedPhone.TryGetValue(phone.PhoneNumber, out var phoneInList) && phoneInList.Count > 0)
                {
                    var samePhoneLabel = phoneInList.FirstOrDefault(p => StringUtils.EqualsInvariant(p.Label, phone.Label));
                    if (samePhoneLabel != null)
                    {
                        phoneNumbers.Add(samePhoneLabel);

                        phoneInList.Remove(samePhoneLabel);
                    }
                    else
                    {
                        var st = phoneInList[0];
                        st.Label = phone.Label;

                        phoneNumbers.Add(st);
                        dicCachedPhone.Remove(phone.PhoneNumber);
                    }
                }
                else
                {
                    /* New PhoneNumber */
                    var phoneNumber = PELDEBEX.Library.ClientLibrary.PhoneNumber.ParsePhoneNumber(phone.PhoneNumber);
                    phoneNumber.Label = phone.Label;
                    phoneNumber.IsSupportSMS = PhoneNumberUtil.IsSupportSMS(phone.Label);

                    phoneNumbers.Add(phoneNumber);
                }
            }

            // As with e-mail, a default is chosen only when no kept number already has one. For
            // example, three new numbers make the first of them the default.
            var isDefaultPhone = phoneNumbers.Any(p => p.IsDefault);
            if (phoneNumbers.Count > 0 && !isDefaultPhone)
            {
                phoneNumbers[0].IsDefault = true;
            }

            contact.PhoneNumbers = phoneNumbers;

            var postAddresses = new List<PostAddress>();
            // Existing addresses are keyed by their ToString form. Each Outlook address is keyed
            // through Format.FormatPostAddress over the same eight fields, and a record is reused
            // only when the two strings agree, ignoring case.
            var dicCachedAddress = new Dictionary<string, IList<PostAddress>>(StringComparer.OrdinalIgnoreCase);
            foreach (var postAddress in contact.PostAddresses)
            {
                if (!dicCachedAddress.TryGetValue(postAddress.ToString(), out var samePostAddresses))
                {
                    samePostAddresses = new List<PostAddress>();
                    dicCachedAddress.Add(postAddress.ToString(), samePostAddresses);
                }

                samePostAddresses.Add(postAddress);
            }
            foreach (var outlookAddress in externalEntity.OutlookContact.Addresses)
            {
                var postAddressKey = Format.FormatPostAddress(outlookAddress.Street1, outlookAddress.Street2, outlookAddress.Street3, outlookAddress.Street4, outlookAddress.City, outlookAddress.Region, outlookAddress.Country, outlookAddress.Zip);
                // Label preference and key removal follow the e-mail rules above.
                if (dicCachedAddress.TryGetValue(postAddressKey, out var addressInList) && addressInList.Count > 0)
                {
                    var sameLabelAddress = addressInList.FirstOrDefault(p => StringUtils.EqualsInvariant(p.Label, outlookAddress.Label));
                    if (sameLabelAddress != null)
                    {
                        postAddresses.Add(sameLabelAddress);

                        addressInList.Remove(sameLabelAddress);
                    }
                    else
                    {
                        var firstAddress = addressInList[0];
                        firstAddress.Label = outlookAddress.Label;
                        postAddresses.Add(firstAddress);

                        dicCachedAddress.Remove(postAddressKey);
                    }
                }
                else
                {
                    /* New PostAddress */
                    var postAddress = new PostAddress
                    {
                        City = outlookAddress.City,
                        Country = outlookAddress.Country,
                        Label = outlookAddress.Label,
                        Zip = outlookAddress.Zip,
                        Region = outlookAddress.Region,
                        Street1 = outlookAddress.Street1,
                        Street2 = outlookAddress.Street2,
                        Street3 = outlookAddress.Street3,
                        Street4 = outlookAddress.Street4
                    };
                    // Only newly created addresses get their region adjusted for the country.
                    // Reused records keep their stored region.
                    postAddress.Region = _addressService.AdjustProvince(postAddress.Country, postAddress.Region);

                    postAddresses.Add(postAddress);
                }
            }

            // The first address becomes the default only when no kept address is already default.
            var isDefaultPostAdd = postAddresses.Any(p => p.IsDefault);
            if (postAddresses.Count > 0 && !isDefaultPostAdd)
            {
                postAddresses[0].IsDefault = true;
            }

            contact.PostAddresses = postAddresses;

            /* Convert Business Card */
            contact.BusinessCards = Array.Empty<BusinessCardLong>();

            // The empty-date marker becomes default rather than being stored as a real birthday.
            if (externalEntity.OutlookContact.Birthday != DefaultDate)
            {
                contact.Contact.Birthday = externalEntity.OutlookContact.Birthday;
            }
            else
            {
                contact.Contact.Birthday = default;
            }

            // The key is always written, so an Outlook contact with no anniversary clears any
            // value stored before.
            if (externalEntity.OutlookContact.Anniversary != DefaultDate)
            {
                contact.Extension.Extensions["Anniversary"] = externalEntity.OutlookContact.Anniversary;
            }
            else
            {
                contact.Extension.Extensions["Anniversary"] = default;
            }

            // Blank text is stored as null, so that whitespace from Outlook does not become a
            // value.
            contact.Extension.Extensions["Spouse"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.Spouse)
                    ? null
                    : externalEntity.OutlookContact.Spouse;
            contact.Extension.Extensions["Department"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.Department)
                    ? null
                    : externalEntity.OutlookContact.Department;
            contact.Extension.Extensions["ManagerName"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.ManagerName)
                    ? null
                    : externalEntity.OutlookContact.ManagerName;
            contact.Extension.Extensions["OfficeLocation"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.OfficeLocation)
                    ? null
                    : externalEntity.OutlookContact.OfficeLocation;
            contact.Extension.Extensions["AssistantName"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.AssistantName)
                    ? null
                    : externalEntity.OutlookContact.AssistantName;
            contact.Extension.Extensions["Profession"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.Profession)
                    ? null
                    : externalEntity.OutlookContact.Profession;
            contact.Extension.Extensions["NickName"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.NickName)
                    ? null
                    : externalEntity.OutlookContact.NickName;
            contact.Extension.Extensions["Suffix"] =
                string.IsNullOrWhiteSpace(externalEntity.OutlookContact.Suffix)
                    ? null
                    : externalEntity.OutlookContact.Suffix;

            // Only the first photo on each side is considered, and the whole block is skipped when
            // neither side has one. This reads Count on contact.Photos, so that collection must
            // not be null.
            if (contact.Photos.Count > 0 || externalEntity.OutlookContact.Photos.Count > 0)
            {
                PhotoLong photoLong = null;
                // Outlook has no photo but JalneLix does, so the existing photo is flagged for
                // removal instead of being dropped from the list.
                if (externalEntity.OutlookContact.Photos.Count == 0)
                {
                    if (contact.Photos.Count > 0)
                    {
                        photoLong = contact.Photos[0];
                        photoLong.PictureChangeType = ChangeType.Remove;
                    }
                }
                else if (contact.Photos.Count > 0)
                {
                    photoLong = contact.Photos[0];
                    // Compares the stored bytes with the first Outlook photo. Equal bytes are
                    // marked Unchanged, and otherwise the bytes are replaced and marked Update.
                    if (photoLong.PictureStream.IsListEqual(externalEntity.OutlookContact.Photos[0]))
                    {
                        photoLong.PictureChangeType = ChangeType.Unchanged;
                    }
                    else
                    {
                        photoLong.PictureChangeType = ChangeType.Update;
                        photoLong.PictureStream =
                            externalEntity.OutlookContact.Photos[0];
                    }
                }
                else
                {
                    // JalneLix has no photo yet, so a new one is created from the Outlook bytes
                    // and marked New.
                    photoLong = new PhotoLong
                    {
                        Photo = new Photo(),
                        PictureChangeType = ChangeType.New,
                        PictureStream = externalEntity.OutlookContact.Photos[0]
                    };
                }

                if (photoLong != null)
                {
                    // Any further JalneLix photos are discarded, leaving a single photo that
                    // carries the change flag.
                    contact.Photos = new[] { photoLong };
                }
            }

            return jalneLixEntity;
        }

        /// <summary>
        /// Writes the JalneLix contact onto the given Outlook contact, or onto a new one. Null
        /// collections on the JalneLix side become empty lists in Outlook.
        /// </summary>
        public OutlookSyncContact ConvertJalneLixToExternal(SyncConfig syncConfig, OutlookSyncJalneLixContact jalneLixEntity, OutlookSyncContact externalEntity = null)
        {
            // This method checks the config type itself and throws on a mismatch, but the company
            // branch below reads the field set by Initialize.
            var outlookSyncConfig = syncConfig as OutlookSyncConfig;

            if (outlookSyncConfig == null)
            {
                throw new ArgumentException();
            }

            // The JalneLix contact and its inner Contact are both required. The check throws
            // before any Outlook object is touched.
            if (jalneLixEntity?.Entity?.Contact == null)
            {
                _logger.LogError("Outlook external entity is null!");
                throw new ApplicationException("Outlook external entity is null!");
            }

            // Without an Outlook entry, a blank Outlook contact is created and filled.
            if (externalEntity?.Entry == null)
            {
                externalEntity = new OutlookSyncContact
                {
                    Entry = new OutlookContact()
                };
            }

            var contact = jalneLixEntity.Entity;
            var outlookContact = externalEntity.OutlookContact;

            outlookContact.FirstName = contact.Contact.FirstName;
            outlookContact.MiddleName = contact.Contact.MiddleName;
            outlookContact.LastName = contact.Contact.LastName;
            outlookContact.Title = contact.Contact.Prefix;
            outlookContact.JobTitle = contact.Contact.JobTitle;
            outlookContact.Webpage = contact.Contact.Homepage;
            outlookContact.Body = contact.Contact.Comment;

            // A default birthday is written as the empty-date marker, which the opposite direction
            // turns back into default.
            if (contact.Contact.Birthday.IsDefault())
            {
                outlookContact.Birthday = DefaultDate;
            }
            else
            {
                outlookContact.Birthday = contact.Contact.Birthday;
            }

            if (contact.Extension != null)
            {
                // The anniversary is copied only when a meta named "Anniversary" exists with a
                // date-like type (Date, Birthday or ScheduledDate). SingleOrDefault throws when
                // more than one meta has that name. A stored value that is not a DateTime becomes
                // the empty-date marker.
                var ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Anniversary"));
                if (ctm != null && ctm.DataType == DataType.Date ||
                    (ctm != null && ctm.DataType == DataType.Birthday) ||
                    ctm != null && ctm.DataType == DataType.ScheduledDate)
                {
                    contact.Extension.Extensions.TryGetValue(ctm.Name, out var wd);
                    outlookContact.Anniversary = wd is DateTime ? (DateTime)wd : DefaultDate;
                }
                if (contact.Extension != null)
                {
                    // Each text field is copied only when its meta exists, so without the meta the
                    // Outlook value stays as it was. A meta with no stored value clears the
                    // Outlook value.
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Spouse"));
                    if (ctm != null)
                    {
                        // A meta without a stored value in Extensions gives null, like the
                        // Anniversary lookup.
                        outlookContact.Spouse = contact.Extension.Extensions.TryGetValue(ctm.Name, out var spouse) ? spouse?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Department"));
                    if (ctm != null)
                    {
                        outlookContact.Department = contact.Extension.Extensions.TryGetValue(ctm.Name, out var department) ? department?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "ManagerName"));
                    if (ctm != null)
                    {
                        outlookContact.ManagerName = contact.Extension.Extensions.TryGetValue(ctm.Name, out var managerName) ? managerName?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "OfficeLocation"));
                    if (ctm != null)
                    {
                        outlookContact.OfficeLocation = contact.Extension.Extensions.TryGetValue(ctm.Name, out var officeLocation) ? officeLocation?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "AssistantName"));
                    if (ctm != null)
                    {
                        outlookContact.AssistantName = contact.Extension.Extensions.TryGetValue(ctm.Name, out var assistantName) ? assistantName?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Profession"));
                    if (ctm != null)
                    {
                        outlookContact.Profession = contact.Extension.Extensions.TryGetValue(ctm.Name, out var profession) ? profession?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "NickName"));
                    if (ctm != null)
                    {
                        outlookContact.NickName = contact.Extension.Extensions.TryGetValue(ctm.Name, out var nickName) ? nickName?.ToString() : null;
                    }
                    ctm = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Suffix"));
                    if (ctm != null)
                    {
                        outlookContact.Suffix = contact.Extension.Extensions.TryGetValue(ctm.Name, out var suffix) ? suffix?.ToString() : null;
                    }
                }
            }

            // Only the first JalneLix photo is used.
            if (contact.Photos != null && contact.Photos.Count > 0)
            {
                if (contact.Photos != null)
                {
                    var bi = contact.Photos[0].Photo?.BinaryFileId;
                    // BinaryFileId is nullable here, so a photo whose Photo object is null passes
                    // this check with a null id.
                    if (bi != Guid.Empty)
                    {
                        var si = contact.Photos[0];
                        var add = true;
                        // Equal bytes leave Outlook untouched. Different bytes replace the Outlook
                        // photo list with a new one that holds only the JalneLix picture. When
                        // Outlook has no photo, the picture is added.
                        if (outlookContact.Photos.Count > 0)
                        {
                            if (!si.PictureStream.IsListEqual(outlookContact.Photos[0]))
                            {
                                outlookContact.Photos = new List<byte[]>();
                            }
                            else
                            {
                                add = false;
                            }
                        }

                        if (add)
                        {
                            outlookContact.Photos.Add(si.PictureStream);
                        }
                    }
                }
            }
            else
            {
                // With no JalneLix photo, the Outlook photos are cleared.
                outlookContact.Photos = new List<byte[]>();
            }
            // The lists are copied one to one in JalneLix order, and a null list becomes an empty
            // one. IsDefault flags and ids are not carried to Outlook.
            outlookContact.EmailAddresses = contact.EmailAddresses?
                .Select(m => new PELDEBEX.Client.Outlook.EmailAddress
                {
                    EmailAddr = m.Email,
                    Label = m.Label
                }).ToList() ?? new List<PELDEBEX.Client.Outlook.EmailAddress>();

            outlookContact.Addresses = contact.PostAddresses?
                .Select(m => new OutlookAddress
                {
                    Label = m.Label,
                    City = m.City,
                    Region = m.Region,
                    Country = m.Country,
                    Zip = m.Zip,
                    Street1 = m.Street1,
                    Street2 = m.Street2,
                    Street3 = m.Street3,
                    Street4 = m.Street4
                }).ToList() ?? new List<OutlookAddress>();

            // Each number is written in its string form, which is the same key the
            // Outlook-to-JalneLix matching uses.
            outlookContact.PhoneNumbers = contact.PhoneNumbers?
                .Select(m => new OutlookPhone
                {
                    Label = m.Label,
                    PhoneNumber = $"{m}"
                }).ToList() ?? new List<OutlookPhone>();

            // Only the names of categories that are synced are sent.
            outlookContact.CategoryNames = GetContactCategoryNames(contact);

            // Reads the config stored by Initialize, so Initialize must have run with an
            // OutlookSyncConfig.
            if (_outlookSyncConfig.OutlookSyncCompanyAsCustomFields)
            {
                var meta = contact.ContactMetas.SingleOrDefault(_ => StringUtils.EqualsInvariant(_.Name, "Company"));
                if (meta != null)
                {
                    // The stored value is cast to string, so it must be a string or null. A
                    // missing Extensions dictionary or a missing key gives null.
                    var companyName = contact.Extension?.Extensions != null && contact.Extension.Extensions.TryGetValue(meta.Name, out var companyValue) ? (string)companyValue : null;
                    outlookContact.CompanyName = companyName;
                }
                else
                {
                    outlookContact.CompanyName = null;
                }
            }
            else
            {
                List<string> compnayNames = new List<string>();

                // Company links are loaded by contact id, and each linked company's name is sent
                // in relation order.
                var existCompanyIds = _entityRelationService.LoadAllRelationIds(EntityType.Contact, contact.Contact.Id, EntityType.Company, EntityRelationType.GeneralRelation);
                if (existCompanyIds.Count > 0)
                {
                    foreach (var compnayId in existCompanyIds)
                    {
                        // Each id is resolved one at a time, with one service call per linked
                        // company.
                        CompanyItem company = _companyService.GetCompanyItem(compnayId);

                        compnayNames.Add(company.CompanyName);
                    }
                }

                outlookContact.CompanyNames = compnayNames;
            }

            return externalEntity;
        }



        /// <summary>
        /// Convert Contact Category to Outlook Category
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private IList<string> GetContactCategoryNames(ContactLong e)
        {
            var names = new List<string>();

            var categoryIds = _entityRelationService.LoadAllRelationIds(EntityType.Contact, e.Contact.Id, EntityType.Category, EntityRelationType.GeneralRelation);
            /* Get current Category Name, only need sync if is Sync */
            if (categoryIds.Count > 0)
            {
                foreach (var categoryId in categoryIds)
                {
                    // This scans every value, though the cache is keyed by the same JalneLix id.
                    if (_cachedContactCategoryPairs.Any(m => m.Value.JalneLixId == categoryId))
                    {
                        // The name is looked up per id, which is one service call for each synced
                        // category.
                        var categoryName = _categoryService.GetCategoryName(categoryId);
                        if (!String.IsNullOrWhiteSpace(categoryName))
                        {
                            names.Add(categoryName);
                        }
                    }
                }
            }

            return names;
        }
    }
}
