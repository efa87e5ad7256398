/*
 * Converts contacts both ways between the local JalneLixContact model and a Microsoft Graph
 * contact wrapped in Microsoft365Contact. Init must run first: it stores the account and the
 * default country code that phone parsing uses. Incoming conversion rebuilds the email, phone and
 * address lists from Graph fields, carrying labels, default flags and extra street lines over from
 * matching local entries. It then writes them into the existing local lists in place through the
 * UpdateListFromList overloads. Outgoing conversion flattens the local lists into Graph's fixed
 * slots: two business and two home phones, one mobile, and one business, home and other address,
 * with overflow moved into free slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;
using Contact = Microsoft.Graph.Models.Contact;
using EmailAddress = PELDEBEX.ServerCluster.Property.EmailAddress;
using GraphEmailAddress = Microsoft.Graph.Models.EmailAddress;
using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineConvertService : DefaultSyncEngineConvertService<JalneLixContact, Microsoft365Contact>, IMicrosoft365ContactSyncEngineConvertService
    {
        /// <summary>
        /// Country code passed to PhoneNumberUtil.Parse for every incoming phone; read from the
        /// account's contact sync config in Init and null until then.
        /// </summary>
        private string defaultCountryCode;

        /// <summary>
        /// The account given to Init, cast to its Microsoft 365 type; only Init reads it in this
        /// class.
        /// </summary>
        private Microsoft365Account _microsoft365Account;

        #region Ctors
        public Microsoft365ContactSyncEngineConvertService() : base()
        {
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Call before either conversion; the cast throws InvalidCastException when the account is
        /// not a Microsoft365Account.
        /// </summary>
        public override async Task Init(AccountBase account)
        {
            await base.Init(account);

            _microsoft365Account = (Microsoft365Account)account;
            defaultCountryCode = _microsoft365Account.Config.ContactSyncConfig.DefaultCountryCode;
        }

        /// <summary>
        /// Fills jalneLixEntity when it already holds a ContactLong, otherwise builds a new contact
        /// owned by the account owner, and returns it. Scalar fields are overwritten from Graph, so
        /// a null Graph field clears the local value.
        /// </summary>
        public override async Task<JalneLixContact> ConvertExternalToJalneLix(Microsoft365Contact externalEntity, JalneLixContact jalneLixEntity = null)
        {
            // No asynchronous work happens here; the await only satisfies the async signature.
            await Task.CompletedTask;

            if (externalEntity == null)
            {
                throw new ArgumentNullException(nameof(externalEntity));
            }
            if (externalEntity.Contact == null)
            {
                throw new ArgumentOutOfRangeException(nameof(externalEntity), Messages.EXTERNALENTITY_CONTACT_NOT_BE_NULL);
            }

            // A passed entity without ContactLong is not filled but replaced by a new object, so
            // the caller must use the returned entity.
            if (jalneLixEntity?.ContactLong == null)
            {
                var ownerId = Account.OwnerId;
                jalneLixEntity = new JalneLixContact
                {
                    ContactLong = new ContactLong
                    {
                        Contact = new Entity.Contact
                        {
                            OwnerId = ownerId,
                            CreatedOn = DateTime.UtcNow,
                            CreatedBy = ownerId
                        },
                        BusinessEntities = new List<Object.Entity>(),
                        OwnerEntity = new Object.Entity(Object.EntityType.WebUser, ownerId)
                    }
                };
            }
            // The ContactLong whose email, phone and address lists are edited in place below.
            var contact = jalneLixEntity.ContactLong;

            // Collect company name from external entity
            if (!string.IsNullOrWhiteSpace(externalEntity.Contact.CompanyName))
            {
                string companyName = externalEntity.Contact.CompanyName.Trim();
                // Names are only added here; nothing removes a name that Graph no longer sends.
                jalneLixEntity.CompanyNames.Add(companyName);
            }

            // General
            contact.Contact.FirstName = externalEntity.Contact.GivenName?.Trim();
            contact.Contact.LastName = externalEntity.Contact.Surname?.Trim();
            contact.Contact.MiddleName = externalEntity.Contact.MiddleName?.Trim();
            contact.Contact.Prefix = externalEntity.Contact.Title?.Trim();
            contact.Contact.Comment = externalEntity.Contact.PersonalNotes?.Trim();
            contact.Contact.JobTitle = externalEntity.Contact.JobTitle?.Trim();
            // A missing Graph birthday becomes default(DateTime), which the outgoing conversion
            // sends back as no birthday.
            contact.Contact.Birthday = externalEntity.Contact.Birthday?.Date ?? default;

            // Case-insensitive set, so addresses that differ only in case are kept once, the first
            // one winning.
            var emailsProcessed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Emails
            var hasDefaultValue = false;
            // When Graph sends no email list, the local emails are left untouched.
            if (externalEntity.Contact.EmailAddresses != null)
            {
                var convertedEmails = new List<EmailAddress>();
                foreach (var emailAddress in externalEntity.Contact.EmailAddresses)
                {
                    if (emailsProcessed.Contains(emailAddress.Address))
                    {
                        continue;
                    }

                    // A matching local email keeps its label and default flag; a new address gets
                    // the work label and is not default.
                    var sameEmailInJalneLixEntity = contact.EmailAddresses.FirstOrDefault(e => e.Email.EqualsInvariant(emailAddress.Address));
                    var label = sameEmailInJalneLixEntity?.Label ?? Constants.LABEL_CONTACT_WORK;
                    var isDefault = sameEmailInJalneLixEntity?.IsDefault ?? false;
                    convertedEmails.Add(new EmailAddress
                    {
                        Email = emailAddress.Address,
                        Label = label,
                        IsDefault = (!hasDefaultValue && isDefault)
                    });
                    if (isDefault)
                    {
                        hasDefaultValue = true;
                    }

                    emailsProcessed.Add(emailAddress.Address);
                }

                // Mapping
                UpdateListFromList(contact.EmailAddresses, convertedEmails);
            }

            // Runs even when the list was not replaced, so any non-empty email list leaves here
            // with at least one default.
            if (!hasDefaultValue && contact.EmailAddresses.Count > 0 && !contact.EmailAddresses.Any(e => e.IsDefault))
            {
                contact.EmailAddresses[0].IsDefault = true;
            }

            // Phones
            var convertedPhones = ConvertPhonesFromApi(contact.PhoneNumbers, externalEntity.Contact);
            // Mapping
            UpdateListFromList(contact.PhoneNumbers, convertedPhones);

            //Addresses
            var convertedAddresses = ConvertPostAddressFromApi(contact.PostAddresses, externalEntity.Contact);
            // Mapping
            UpdateListFromList(contact.PostAddresses, convertedAddresses);

            // Photo
            jalneLixEntity.PhotoBytes = externalEntity.PhotoBytes;

            // The phone and address lists above are rebuilt only from Graph fields, so empty Graph
            // phone or address fields empty the local lists, and the photo is replaced even when
            // Graph sends none.
            return jalneLixEntity;
        }

        /// <summary>
        /// Writes the local contact into the Graph contact held by externalEntity, creating a new
        /// Microsoft365Contact when none is given, and returns it.
        /// </summary>
        public override async Task<Microsoft365Contact> ConvertJalneLixToExternal(JalneLixContact jalneLixEntity, Microsoft365Contact externalEntity = null)
        {
            await Task.CompletedTask;

            if (jalneLixEntity == null)
            {
                throw new ArgumentNullException(nameof(jalneLixEntity));
            }
            if (jalneLixEntity.ContactLong == null)
            {
                throw new ArgumentOutOfRangeException(nameof(jalneLixEntity), Messages.JALNELIXENTITY_CONTACT_NOT_BE_NULL);
            }

            if (externalEntity == null)
            {
                externalEntity = new Microsoft365Contact();
            }

            var contact = jalneLixEntity.ContactLong;
            // Assignments below go to this Graph contact object, which the returned externalEntity
            // holds.
            var convertedEntity = externalEntity.Contact;

            convertedEntity.GivenName = contact.Contact.FirstName?.Trim();
            convertedEntity.MiddleName = contact.Contact.MiddleName?.Trim();
            convertedEntity.Surname = contact.Contact.LastName?.Trim();
            convertedEntity.Title = contact.Contact.Prefix?.Trim();
            convertedEntity.JobTitle = contact.Contact.JobTitle?.Trim();
            convertedEntity.PersonalNotes = contact.Contact.Comment?.Trim();

            // A stored default date is sent as null; any other date is sent with a zero UTC
            // offset.
            convertedEntity.Birthday = !contact.Contact.Birthday.IsDefault() ? new DateTimeOffset(contact.Contact.Birthday, TimeSpan.Zero) : (DateTimeOffset?)null;

            var companyNames = jalneLixEntity.CompanyNames;
            // An existing Graph company name is kept while it is still one of the local names;
            // otherwise the first non-blank local name replaces it, or null when there is none.
            if (!companyNames.Contains(convertedEntity.CompanyName))
            {
                convertedEntity.CompanyName = companyNames.FirstOrDefault(companyName => !string.IsNullOrWhiteSpace(companyName));
            }

            // Email
            var emailsConverted = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The order of this list is the order Graph receives.
            var emailAddresses = new List<GraphEmailAddress>();
            var emailFound = false;
            foreach (var emailAddress in contact.EmailAddresses)
            {
                // Blank addresses are skipped and case-insensitive duplicates are dropped, keeping
                // the first.
                if (string.IsNullOrWhiteSpace(emailAddress.Email) || emailsConverted.Contains(emailAddress.Email))
                {
                    continue;
                }

                var convertedEmailAddress = new GraphEmailAddress
                {
                    Address = emailAddress.Email
                };
                // The first default address is moved to the front; e.g. locals a, b (default), c
                // become b, a, c. Later default flags are ignored.
                if (!emailFound && emailAddress.IsDefault)
                {
                    emailAddresses.Insert(0, convertedEmailAddress);
                    emailFound = true;
                }
                else
                {
                    emailAddresses.Add(convertedEmailAddress);
                }
                emailsConverted.Add(emailAddress.Email);
            }

            // Replaces the Graph list as a whole, so addresses removed locally are no longer sent.
            convertedEntity.EmailAddresses = emailAddresses;

            // Phones
            var businessPhones = new List<string>();
            var homePhones = new List<string>();
            // Graph has a single mobile slot, held as a plain string rather than a list.
            string mobilePhone = null;
            var otherPhones = new List<string>();

            var convertedPhoneNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var phoneNumber in contact.PhoneNumbers)
            {
                // The string form is both the value sent and the duplicate key; HashSet.Add
                // returns false for a repeat, which skips it.
                var phoneValue = phoneNumber.ToString();
                if (string.IsNullOrWhiteSpace(phoneValue) || !convertedPhoneNumbers.Add(phoneValue))
                {
                    continue;
                }

                // The three label checks are separate ifs, so a label matching prefixes in more
                // than one group files the number in each group, and a label matching none is not
                // sent.
                if (phoneNumber.Label.StartsWith(Constants.LABEL_WORK_PHONE_NUMBER, StringComparison.InvariantCultureIgnoreCase) || phoneNumber.Label.StartsWith(Constants.PHONE_NUMBER_NORMAL_WORK, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Two business slots; a third business number waits in the overflow list.
                    if (businessPhones.Count < 2)
                    {
                        businessPhones.Add(phoneValue);
                    }
                    else
                    {
                        otherPhones.Add(phoneValue);
                    }
                }

                if (phoneNumber.Label.StartsWith(Constants.LABEL_HOME_PHONE_NUMBER, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Two home slots, with the same overflow rule as business numbers.
                    if (homePhones.Count < 2)
                    {
                        homePhones.Add(phoneValue);
                    }
                    else
                    {
                        otherPhones.Add(phoneValue);
                    }
                }

                if (phoneNumber.Label.StartsWith(Constants.LABEL_MOBILE_PHONE_NUMBER, StringComparison.InvariantCultureIgnoreCase) || phoneNumber.Label.StartsWith(Constants.LABEL_MOBILE, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only one mobile slot exists; further mobile numbers overflow.
                    if (string.IsNullOrWhiteSpace(mobilePhone))
                    {
                        mobilePhone = phoneValue;
                    }
                    else
                    {
                        otherPhones.Add(phoneValue);
                    }
                }
            }

            // Overflow fills free slots in the order business, home, mobile, and anything left
            // after that is dropped. E.g. work numbers A, B and C with nothing else: A and B take
            // business, C overflows and lands in home.
            foreach (var item in otherPhones)
            {
                if (businessPhones.Count < 2)
                {
                    businessPhones.Add(item);
                }
                else if (homePhones.Count < 2)
                {
                    homePhones.Add(item);
                }
                else if (string.IsNullOrWhiteSpace(mobilePhone))
                {
                    mobilePhone = item;
                }
            }

            // These replace the Graph phone fields, so an empty list or a null mobile clears them.
            convertedEntity.BusinessPhones = businessPhones;
            convertedEntity.MobilePhone = mobilePhone;
            convertedEntity.HomePhones = homePhones;

            // Address
            PhysicalAddress mainBusinessPhysical = null;
            PhysicalAddress mainHomePhysical = null;
            PhysicalAddress mainOtherPhysical = null;

            // Addresses that found their labelled slot already taken.
            var otherPhysicals = new List<PhysicalAddress>();
            // Local addresses already sent, kept only to detect duplicates.
            var convertedPhysicals = new List<PostAddress>();
            foreach (var item in contact.PostAddresses)
            {
                // Addresses with no region, city, street or zip are skipped even when a country is
                // set.
                if (IsEmptyPostAddress(item))
                {
                    continue;
                }

                var itemPhysical = new PhysicalAddress
                {
                    CountryOrRegion = item.Country,
                    State = item.Region,
                    City = item.City,
                    PostalCode = item.Zip,
                    Street = item.Street1
                };
                // Duplicates are judged on country, region, city, zip and first street line, so
                // addresses that differ only in Street2 to Street4 count as one.
                if (convertedPhysicals.Any(x => IsTheSameExternalAddress(x, itemPhysical)))
                {
                    continue;
                }

                convertedPhysicals.Add(item);
                // Address labels are tested against the same work and home prefixes used for
                // phones; any other label competes for the single other slot.
                if (item.Label.StartsWith(Constants.LABEL_WORK_PHONE_NUMBER, StringComparison.InvariantCultureIgnoreCase) || item.Label.StartsWith(Constants.PHONE_NUMBER_NORMAL_WORK, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (mainBusinessPhysical == null)
                    {
                        mainBusinessPhysical = itemPhysical;
                    }
                    else
                    {
                        otherPhysicals.Add(itemPhysical);
                    }
                }
                else if (item.Label.StartsWith(Constants.LABEL_HOME_PHONE_NUMBER, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (mainHomePhysical == null)
                    {
                        mainHomePhysical = itemPhysical;
                    }
                    else
                    {
                        otherPhysicals.Add(itemPhysical);
                    }
                }
                else if (mainOtherPhysical == null)
                {
                    mainOtherPhysical = itemPhysical;
                }
                else
                {
                    otherPhysicals.Add(itemPhysical);
                }
            }

            // Overflow fills the other slot first, then business, then home; any further extras
            // are dropped.
            foreach (var otherPhysical in otherPhysicals)
            {
                if (mainOtherPhysical == null)
                {
                    mainOtherPhysical = otherPhysical;
                }
                else if (mainBusinessPhysical == null)
                {
                    mainBusinessPhysical = otherPhysical;
                }
                else if (mainHomePhysical == null)
                {
                    mainHomePhysical = otherPhysical;
                }
            }

            // Empty slots get a blank PhysicalAddress rather than null, so a slot with no local
            // address is overwritten with an empty one.
            convertedEntity.BusinessAddress = mainBusinessPhysical ?? new PhysicalAddress();
            convertedEntity.HomeAddress = mainHomePhysical ?? new PhysicalAddress();
            convertedEntity.OtherAddress = mainOtherPhysical ?? new PhysicalAddress();

            // Photo
            externalEntity.PhotoBytes = jalneLixEntity.PhotoBytes;

            return externalEntity;
        }

        #endregion

        /// <summary>
        /// Builds local phones in the order business phones, mobile, home phones; that order
        /// decides which number becomes default when none matches an existing default. The ref flag
        /// is shared across all calls, so at most one number takes its default flag from local
        /// data.
        /// </summary>
        private IList<PhoneNumber> ConvertPhonesFromApi(IList<PhoneNumber> existingPhoneNumbers, Contact externalContact)
        {
            var convertedPhones = new List<PhoneNumber>();

            var convertedHasDefaultValue = false;

            // A null Graph list is treated as empty.
            foreach (var item in externalContact.BusinessPhones ?? new List<string>())
            {
                var convertedPhone = ConvertPhoneFromApi(existingPhoneNumbers, item, Constants.LABEL_CONTACT_WORK, ref convertedHasDefaultValue);
                convertedPhones.AddIfNotDefault(convertedPhone);
            }

            {
                // The single mobile value goes through the same path; a blank mobile yields null.
                var convertedPhone = ConvertPhoneFromApi(existingPhoneNumbers, externalContact.MobilePhone, Constants.LABEL_CONTACT_MOBILE, ref convertedHasDefaultValue);
                convertedPhones.AddIfNotDefault(convertedPhone);
            }

            foreach (var item in externalContact.HomePhones ?? new List<string>())
            {
                var convertedPhone = ConvertPhoneFromApi(existingPhoneNumbers, item, Constants.LABEL_CONTACT_HOME, ref convertedHasDefaultValue);
                convertedPhones.AddIfNotDefault(convertedPhone);
            }

            // With no matched default, the first converted number becomes default, e.g. the first
            // business phone.
            if (!convertedHasDefaultValue && convertedPhones.Count > 0)
            {
                convertedPhones[0].IsDefault = true;
            }

            return convertedPhones;
        }

        /// <summary>
        /// Returns null for blank input. The label is fixed by the Graph field the number came
        /// from, so local custom phone labels are not kept, unlike email labels.
        /// </summary>
        private PhoneNumber ConvertPhoneFromApi(IList<PhoneNumber> existingPhoneNumbers, string phoneValue, string label, ref bool hasDefaultValue)
        {
            if (string.IsNullOrWhiteSpace(phoneValue))
            {
                return null;
            }

            // Splits the raw Graph string into its parts, passing the default country code read in
            // Init.
            var (countryCode, areaCode, localNumber, extension) = PhoneNumberUtil.Parse(phoneValue, defaultCountryCode);
            var convertedPhoneNumber = new PhoneNumber
            {
                Label = label,
                CountryCode = countryCode,
                AreaCode = areaCode,
                LocalNumber = localNumber,
                Extension = extension,
            };
            // The default flag comes from a local number with the same FullNumber; IsDefault is
            // set only when no earlier number claimed it, but the ref flag is raised by every
            // match that was default.
            var isDefault = existingPhoneNumbers.FirstOrDefault(p => p.FullNumber.EqualsInvariant(convertedPhoneNumber.FullNumber))?.IsDefault ?? false;
            convertedPhoneNumber.IsDefault = (!hasDefaultValue && isDefault);
            if (isDefault)
            {
                hasDefaultValue = true;
            }

            // SMS support is decided from the label alone.
            convertedPhoneNumber.IsSupportSMS = PhoneNumberUtil.IsSupportSMS(convertedPhoneNumber.Label);
            return convertedPhoneNumber;
        }

        /// <summary>
        /// Produces up to three addresses in the order business, home, other, each with its fixed
        /// label; as with phones, the first becomes default when none matched an existing default.
        /// </summary>
        private IList<PostAddress> ConvertPostAddressFromApi(IList<PostAddress> existingPostAddresses, Contact externalContact)
        {
            var hasDefaultValue = false;
            var convertedPostAddresses = new List<PostAddress>();
            PostAddress convertedAddress;

            // Business Address
            convertedAddress = ConvertPostAddressFromAPI(existingPostAddresses, externalContact.BusinessAddress, Constants.LABEL_CONTACT_WORK, ref hasDefaultValue);
            convertedPostAddresses.AddIfNotDefault(convertedAddress);
            // Home Address
            convertedAddress = ConvertPostAddressFromAPI(existingPostAddresses, externalContact.HomeAddress, Constants.LABEL_CONTACT_HOME, ref hasDefaultValue);
            convertedPostAddresses.AddIfNotDefault(convertedAddress);
            // Other Address
            convertedAddress = ConvertPostAddressFromAPI(existingPostAddresses, externalContact.OtherAddress, Constants.LABEL_CONTACT_OTHER, ref hasDefaultValue);
            convertedPostAddresses.AddIfNotDefault(convertedAddress);

            if (!hasDefaultValue && convertedPostAddresses.Count > 0)
            {
                convertedPostAddresses[0].IsDefault = true;
            }

            return convertedPostAddresses;
        }

        /// <summary>
        /// Returns null for a missing or empty Graph address. Graph carries one street line, so
        /// Street2 to Street4 are copied from a matching local address to keep them across a round
        /// trip.
        /// </summary>
        private PostAddress ConvertPostAddressFromAPI(IList<PostAddress> existingPostAddresses, PhysicalAddress physicalAddress, string label, ref bool hasDefaultValue)
        {
            if (IsEmptyPhysicalAddress(physicalAddress))
            {
                return null;
            }
            var convertedAddress = new PostAddress
            {
                Label = label,
                Country = physicalAddress.CountryOrRegion,
                Region = physicalAddress.State,
                City = physicalAddress.City,
                Zip = physicalAddress.PostalCode,
                Street1 = physicalAddress.Street,
                IsDefault = false,
            };
            // A match needs all five compared fields equal; any change in Graph loses the extra
            // street lines and the default flag.
            var existedAddress = existingPostAddresses.FirstOrDefault(x => IsTheSameExternalAddress(x, physicalAddress));
            if (existedAddress != null)
            {
                convertedAddress.Street2 = existedAddress.Street2;
                convertedAddress.Street3 = existedAddress.Street3;
                convertedAddress.Street4 = existedAddress.Street4;
                convertedAddress.IsDefault = (!hasDefaultValue && existedAddress.IsDefault);
                if (existedAddress.IsDefault)
                {
                    hasDefaultValue = true;
                }
            }
            return convertedAddress;
        }

        #region Comparing
        /// <summary>
        /// Country is not checked, so an address with only a country counts as empty and is
        /// dropped.
        /// </summary>
        private static bool IsEmptyPhysicalAddress(PhysicalAddress address)
        {
            if (address == null)
            {
                return true;
            }

            return string.IsNullOrWhiteSpace(address.State) && string.IsNullOrWhiteSpace(address.City)
                && string.IsNullOrWhiteSpace(address.PostalCode) && string.IsNullOrWhiteSpace(address.Street);
        }

        /// <summary>
        /// Same test on the local fields; Country is likewise ignored.
        /// </summary>
        private static bool IsEmptyPostAddress(PostAddress address)
        {
            if (address == null)
            {
                return true;
            }

            return string.IsNullOrWhiteSpace(address.Region) && string.IsNullOrWhiteSpace(address.City)
                && string.IsNullOrWhiteSpace(address.Street1) && string.IsNullOrWhiteSpace(address.Zip);
        }

        /// <summary>
        /// Compares the five fields both models share with EqualsInvariant, stopping at the first
        /// mismatch; Street2 to Street4 take no part.
        /// </summary>
        private static bool IsTheSameExternalAddress(PostAddress postAddress, PhysicalAddress physicalAddress)
        {
            if (!postAddress.Country.EqualsInvariant(physicalAddress.CountryOrRegion))
            {
                return false;
            }

            if (!postAddress.Region.EqualsInvariant(physicalAddress.State))
            {
                return false;
            }

            if (!postAddress.City.EqualsInvariant(physicalAddress.City))
            {
                return false;
            }

            if (!postAddress.Zip.EqualsInvariant(physicalAddress.PostalCode))
            {
                return false;
            }

            if (!postAddress.Street1.EqualsInvariant(physicalAddress.Street))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Makes originalList match templateList while reusing its objects: items at shared
        /// positions get the template values copied in, extra template items are appended, and
        /// surplus originals are removed. E.g. three originals and two templates: indexes 0 and 1
        /// are overwritten and index 2 is removed.
        /// </summary>
        private void UpdateListFromList(IList<EmailAddress> originalList, List<EmailAddress> templateList)
        {
            for (var index = 0; index < templateList.Count; index++)
            {
                if (originalList.Count > index)
                {
                    originalList[index].Email = templateList[index].Email;
                    originalList[index].Label = templateList[index].Label;
                    originalList[index].IsDefault = templateList[index].IsDefault;
                }
                else
                {
                    originalList.Add(templateList[index]);
                }
            }

            // Removing from the end keeps the remaining indexes valid.
            for (var index = originalList.Count - 1; index >= templateList.Count; index--)
            {
                originalList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Same positional merge for phones; properties not copied here stay with the old object at
        /// that index, so they attach to whatever number now holds that position.
        /// </summary>
        private void UpdateListFromList(IList<PhoneNumber> originalList, IList<PhoneNumber> templateList)
        {
            for (var index = 0; index < templateList.Count; index++)
            {
                if (originalList.Count > index)
                {
                    originalList[index].CountryCode = templateList[index].CountryCode;
                    originalList[index].AreaCode = templateList[index].AreaCode;
                    originalList[index].LocalNumber = templateList[index].LocalNumber;
                    originalList[index].Extension = templateList[index].Extension;
                    originalList[index].IsSupportSMS = templateList[index].IsSupportSMS;
                    originalList[index].Label = templateList[index].Label;
                    originalList[index].IsDefault = templateList[index].IsDefault;
                }
                else
                {
                    originalList.Add(templateList[index]);
                }
            }

            for (var index = originalList.Count - 1; index >= templateList.Count; index--)
            {
                originalList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Same positional merge for addresses, copying every address field including Street2 to
        /// Street4.
        /// </summary>
        private void UpdateListFromList(IList<PostAddress> originalList, IList<PostAddress> templateList)
        {
            for (var index = 0; index < templateList.Count; index++)
            {
                if (originalList.Count > index)
                {
                    originalList[index].Country = templateList[index].Country;
                    originalList[index].Region = templateList[index].Region;
                    originalList[index].City = templateList[index].City;
                    originalList[index].Street1 = templateList[index].Street1;
                    originalList[index].Street2 = templateList[index].Street2;
                    originalList[index].Street3 = templateList[index].Street3;
                    originalList[index].Street4 = templateList[index].Street4;
                    originalList[index].Zip = templateList[index].Zip;
                    originalList[index].Label = templateList[index].Label;
                    originalList[index].IsDefault = templateList[index].IsDefault;
                }
                else
                {
                    originalList.Add(templateList[index]);
                }
            }

            for (var index = originalList.Count - 1; index >= templateList.Count; index--)
            {
                originalList.RemoveAt(index);
            }
        }
    }
}
