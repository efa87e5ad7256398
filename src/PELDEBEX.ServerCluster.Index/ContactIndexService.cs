/*
 * Turns contact records into search-index entries for the shared indexing base class. LoadAll
 * walks the contact ids that the contact store marks for a given update method. For each id it
 * reads the contact, its related company names and a permission string. It then either builds an
 * IndexInfo of fixed and custom fields or, when the permission is empty, hands the id to
 * UpdateIndexFields instead. BuildContent and GetRelatedEntities produce two free-text fields: one
 * from every text part of the contact, one listing linked entities. LoadAllDeleteIds returns the
 * ids marked with the Delete update method.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using RRiOUFLOYZuS95PTBC = PELDEBEX.ServerCluster.ShieldSystem.MdIUFV51KCjoYSfKNkZeZTki5AAc3YpupO34COQVkY06WqozLa5QZeKAXP0qNhDZfd1nXnDUU;
using POLtLv7LIkpnmjBbW5 = PELDEBEX.ServerCluster.ShieldSystem.CWMbbFNSvUdxvYH62vz4atyEWpePFTjYgjgoVXXgy7kDKWRKWwJyVBiS2q6JcXJAdNGNkkEsc;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Library;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// Holds no state beyond the three injected services, so one instance can serve repeated
    /// LoadAll runs; each call opens and disposes its own data access.
    /// </summary>
    public class ContactIndexService : IndexService
    {
        static ContactIndexService()
        {
            RRiOUFLOYZuS95PTBC.oiBdn0e4QgkWV2OXm9.rMn6dACzVjI14();
            // Names the logger after the declaring type, so errors logged from LoadAll carry this
            // class as their category.
            Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        private static readonly ILogger Logger;

        private readonly IContactMetaService contactMetaService;
        private readonly IPermissionDao permissionDao;
        private readonly IIndexFieldService indexFieldService;

        /// <summary>
        /// The field service arrives as contactIndexFieldService but is stored as
        /// indexFieldService; LoadAll reads its field table for every contact, so that table must
        /// contain every fixed key LoadAll looks up.
        /// </summary>
        public ContactIndexService(IPermissionDao permissionDao, IContactMetaService contactMetaService,
            IIndexFieldService contactIndexFieldService)
        {
            RRiOUFLOYZuS95PTBC.oiBdn0e4QgkWV2OXm9.rMn6dACzVjI14();
            this.permissionDao = permissionDao;
            this.contactMetaService = contactMetaService;
            indexFieldService = contactIndexFieldService;
        }

        /// <summary>
        /// Tells the base indexer that the entries built here are contact results.
        /// </summary>
        protected override ResultType Type
        {
            get { return ResultType.Contact; }
        }

        /// <summary>
        /// Returns the ids the contact store lists under DBIndexUpdateMethod.Delete; the access is
        /// disposed as soon as the list is returned.
        /// </summary>
        public override IList<Guid> LoadAllDeleteIds()
        {
            using (var access = Access.NewAccess(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(880)))
            {
                return Entity.ContactOps.LoadAllRequiredIndexContactIds(access, DBIndexUpdateMethod.Delete);
            }
        }

        /// <summary>
        /// Returns one IndexInfo per contact that has a non-empty permission. Contacts that throw
        /// or lack permission produce nothing, so the result can be shorter than the id list, and
        /// is empty when no ids are marked for indexUpdate.
        /// </summary>
        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            using (var access = Access.NewAccess(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(880)))
            {
                var indexInfos = new List<IndexInfo>();
                // Custom field definitions are read once, before the loop, and shared by the
                // field-building and content-building steps for every contact.
                var contactMetas = contactMetaService.LoadAll(false);
                foreach (var contactId in Entity.ContactOps.LoadAllRequiredIndexContactIds(access, indexUpdate))
                {
                    // Each contact is handled in its own try block, so one bad record is logged
                    // and skipped while the loop goes on. A missing field key or a custom value of
                    // the wrong type are two ways a record can fail.
                    try
                    {
                        var contact = Entity.ContactOps.Read(access, contactId);
                        var companyNames = Entity.ContactOps.ReadRelatedCompanyNames(access, contactId);

                        // The field table is fetched again for each contact. The indexers below
                        // throw KeyNotFoundException if it lacks a key, which the catch turns into
                        // a skipped contact.
                        var fieldInfos = indexFieldService.GetIndexFieldInfos();
                        // A null or empty permission string means the contact is not indexed here;
                        // its id goes to UpdateIndexFields in the else branch instead.
                        var permission = permissionDao.GetPermission(EntityType.Contact, contactId, contact.Contact.OwnerId);
                        if (!string.IsNullOrEmpty(permission))
                        {
                            var indexInfo = new IndexInfo();
                            var emailLabels = IndexUtils.GetEmailAddressLabels(contact.EmailAddresses);
                            var emails = IndexUtils.GetEmailAddresses(contact.EmailAddresses);
                            var phoneLabels = IndexUtils.GetPhoneNumberLabels(contact.PhoneNumbers);
                            var phoneNumbers = IndexUtils.GetPhoneNumbers(contact.PhoneNumbers);
                            var formattedPhoneNumbers = IndexUtils.GetFormattedPhoneNumbers(contact.PhoneNumbers);
                            var postAddressLabels = IndexUtils.GetPostAddressLabels(contact.PostAddresses);
                            var postAddresses = IndexUtils.GetPostAddresses(contact.PostAddresses);
                            var countryCode = IndexUtils.GetCountryCode(contact.PhoneNumbers);
                            var areaCode = IndexUtils.GetAreaCode(contact.PhoneNumbers);
                            var number = IndexUtils.GetNumber(contact.PhoneNumbers);
                            var extension = IndexUtils.GetExtension(contact.PhoneNumbers);
                            var street1 = IndexUtils.GetStreet1(contact.PostAddresses);
                            var street2 = IndexUtils.GetStreet2(contact.PostAddresses);
                            var street3 = IndexUtils.GetStreet3(contact.PostAddresses);
                            var street4 = IndexUtils.GetStreet4(contact.PostAddresses);
                            var city = IndexUtils.GetCity(contact.PostAddresses);
                            var state = IndexUtils.GetState(contact.PostAddresses);
                            var country = IndexUtils.GetCountry(contact.PostAddresses);
                            var zipCode = IndexUtils.GetZipCode(contact.PostAddresses);
                            // BuildContent and GetRelatedEntities fill the two free-text fields;
                            // GetRelatedEntities opens its own access while this one is still
                            // open.
                            var content = BuildContent(contact, contactMetas, companyNames);
                            var relations = GetRelatedEntities(contact);
                            var companies = IndexUtils.GetRelatedContactNames(companyNames);
                            
                            // Fields are added in this order. Each call looks its key up in
                            // fieldInfos and pairs it with the value, and a null value, such as a
                            // missing middle name, is passed on unchanged.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(600)], contactId));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4442)], contact.Contact.Prefix));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4458)], contact.Contact.FirstName));
                            // A second copy of the first name, lower-cased with the current
                            // culture; a null name stays null through the ?. operator.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1318)], contact.Contact.FirstName?.ToLower()));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4480)], contact.Contact.LastName));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4500)], contact.Contact.MiddleName));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4524)], contact.Contact.JobTitle));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1790)], contact.Contact.Birthday));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1686)], contact.Contact.LastActivityTime));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3848)], emailLabels));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3886)], emails));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3914)], phoneLabels));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1722)], phoneNumbers));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1748)], formattedPhoneNumbers));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3950)], postAddressLabels));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3986)], postAddresses));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4012)], countryCode));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4038)], areaCode));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4058)], number));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4084)], extension));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4106)], street1));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4124)], street2));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4142)], street3));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4160)], street4));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4178)], city));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4190)], state));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4204)], country));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4222)], zipCode));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4246)], contact.Contact.Homepage));
                            // The comment is trimmed for this field but appended untrimmed to the
                            // content text by BuildContent.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1668)], contact.Contact.Comment?.Trim()));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4544)], companies));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1004)], contact.Contact.CreatedOn));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(980)], contact.Contact.ModifiedOn));
                            // Owner and modifier are stored as user names resolved by IndexUtils,
                            // not as raw ids.
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3562)], IndexUtils.GetUserName(contact.Contact.OwnerId)));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(3752)], IndexUtils.GetUserName(contact.Contact.ModifiedBy)));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(958)], relations));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(916)], permission));
                            indexInfo.Fields.Add(new IndexField(fieldInfos[POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(940)], content));
                            // Custom fields are added only when the contact has extension data. A
                            // definition whose name is not in fieldInfos is skipped through
                            // TryGetValue rather than throwing.
                            if (contact.Extension != null)
                            {
                                foreach (var meta in contactMetas)
                                {
                                    var value = contact.Extension.Extensions[meta.Name];
                                    if (value != null)
                                    {
                                        // A combo value becomes one field per list item under the
                                        // same field info, so a value of ["A", "B"] yields two
                                        // entries. A combo value that is not an IList<string> adds
                                        // nothing, and blank items are kept here, unlike in
                                        // BuildContent.
                                        if (meta.DataType == DataType.Combo)
                                        {
                                            if
                                            (
                                                value is IList<string> values &&
                                                fieldInfos.TryGetValue(meta.Name, out var comboFieldInfo)
                                            )
                                            {
                                                foreach (var item in values)
                                                {
                                                    indexInfo.Fields.Add(new IndexField(comboFieldInfo, item));
                                                }
                                            }
                                        }
                                        else if (fieldInfos.TryGetValue(meta.Name, out var fieldInfo))
                                        {
                                            indexInfo.Fields.Add(new IndexField(fieldInfo, value));
                                        }
                                    }
                                }
                            }
                            indexInfos.Add(indexInfo);
                        }
                        else
                        {
                            // Contacts without permission are passed to UpdateIndexFields and left
                            // out of the result.
                            UpdateIndexFields(contactId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged with a fixed message and the contact is dropped from
                        // this run; the exception does not reach the caller.
                        Logger.LogError(ex, POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4562));
                    }
                    // The inherited Sleep runs after every contact, including those that failed or
                    // had no permission.
                    Sleep();
                }
                return indexInfos;
            }
        }

        /// <summary>
        /// Builds one line per linked entity: first the contact's own BusinessEntities, then the
        /// entities linked to it with EntityRelationType.Reference. Both use the same format with
        /// entity type and id, and nothing removes repeats, so a pair present in both sources
        /// appears twice.
        /// </summary>
        private string GetRelatedEntities(ContactLong contact)
        {
            var builder = new StringBuilder();
            // Opens a separate access, with its own key, nested inside the caller's still-open
            // access.
            using (var access = Access.NewAccess(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1152)))
            {
                foreach (var entity in contact.BusinessEntities)
                {
                    builder.AppendLine(string.Format(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(900), entity.EntityType, entity.Id));
                }
                foreach (var relatedEntity in EntityRelationOps.LoadAllEntities(access, EntityType.Contact, contact.Contact.Id, EntityRelationType.Reference))
                {
                    builder.AppendLine(string.Format(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(900), relatedEntity.EntityType, relatedEntity.Id));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Asks the contact store to update the index field of this single contact; LoadAll calls
        /// it for contacts with an empty permission.
        /// </summary>
        public override void UpdateIndexFields(Guid entityId)
        {
            using (var access = Access.NewAccess(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(880)))
            {
                Entity.ContactOps.UpdateIndexField(access, entityId);
            }
        }

        /// <summary>
        /// Collects every readable part of the contact as newline-separated text for the content
        /// field. AppendLine with a null string still writes a line break, so missing parts leave
        /// blank lines rather than being skipped.
        /// </summary>
        private static string BuildContent(ContactLong contact, IEnumerable<ContactMeta> contactMetas, IList<string> companyNames)
        {
            var builder = new StringBuilder();
            var contactEntity = contact.Contact;
            builder.AppendLine(contactEntity.FirstName);
            builder.AppendLine(contactEntity.LastName);
            builder.AppendLine(contactEntity.JobTitle);
            builder.AppendLine(contactEntity.Comment);
            builder.AppendLine(contactEntity.Homepage);
            // The IM account is optional; without one, none of its four lines are written.
            if (contact.IMAccount != null)
            {
                builder.AppendLine(contact.IMAccount.Skype);
                builder.AppendLine(contact.IMAccount.Facebook);
                builder.AppendLine(contact.IMAccount.Twitter);
                builder.AppendLine(contact.IMAccount.LinkedIn);
            }
            var emailAddresses = contact.EmailAddresses;
            // The null check lets contacts without email, address or phone lists skip those blocks
            // instead of throwing in foreach.
            if (emailAddresses != null && emailAddresses.Count > 0)
            {
                foreach (var emailAddress in emailAddresses)
                {
                    builder.AppendLine(emailAddress.Email);
                }
            }

            var postAddresses = contact.PostAddresses;
            if (postAddresses != null && postAddresses.Count > 0)
            {
                foreach (var postAddress in postAddresses)
                {
                    // Each address writes these eight lines in this order, with blank lines for
                    // missing parts.
                    builder.AppendLine(postAddress.Country);
                    builder.AppendLine(postAddress.Region);
                    builder.AppendLine(postAddress.City);
                    builder.AppendLine(postAddress.Street1);
                    builder.AppendLine(postAddress.Street2);
                    builder.AppendLine(postAddress.Street3);
                    builder.AppendLine(postAddress.Street4);
                    builder.AppendLine(postAddress.Zip);
                }
            }

            var phoneNumbers = contact.PhoneNumbers;
            if (phoneNumbers != null && phoneNumbers.Count > 0)
            {
                foreach (var phoneNumber in phoneNumbers)
                {
                    // Each phone becomes one line: the country code, a separator, then area code
                    // and local number joined directly. For example, area 555 and local 0100 give
                    // 5550100 after the separator.
                    builder.Append(phoneNumber.CountryCode);
                    builder.Append(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1140));
                    builder.Append(phoneNumber.AreaCode);
                    builder.Append(phoneNumber.LocalNumber);
                    // The extension, wrapped in two more fixed strings, is added only when it has
                    // non-whitespace text.
                    if (!string.IsNullOrWhiteSpace(phoneNumber.Extension))
                    {
                        builder.Append(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4388));
                        builder.Append(phoneNumber.Extension);
                        builder.Append(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(1140));
                    }
                    builder.AppendLine();
                }
            }

            if (contact.Extension != null)
            {
                foreach (var meta in contactMetas)
                {
                    // The index field type of each definition chooses how its value is written.
                    // The DateTime, Date and Time branches cast to DateTime, so a value of another
                    // type throws InvalidCastException, which LoadAll catches and logs.
                    var fieldType = IndexUtils.GetIndexFieldType(meta.DataType);
                    var value = contact.Extension.Extensions[meta.Name];
                    if (value != null)
                    {
                        if (fieldType == IndexFieldType.DateTime)
                        {
                            builder.AppendLine(Format.FormatISODateTime((DateTime) value));
                        }
                        else if (fieldType == IndexFieldType.Date)
                        {
                            builder.AppendLine(((DateTime) value).ToString(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4398)));
                        }
                        else if (fieldType == IndexFieldType.Time)
                        {
                            builder.AppendLine(((DateTime) value).ToString(POLtLv7LIkpnmjBbW5.MqOuE5parcvDnHcb4u.oyS2pJv6fu(4422)));
                        }
                        else if (fieldType == IndexFieldType.Combo)
                        {
                            // A combo value that is not an IList<string> is treated as empty, and
                            // blank items are skipped so they add no empty lines.
                            var values = value as IList<string> ?? new List<string>();
                            foreach (var item in values)
                            {
                                if (!string.IsNullOrWhiteSpace(item))
                                {
                                    builder.AppendLine(item);
                                }
                            }
                        }
                        else
                        {
                            // Every other field type falls back to the value's own ToString.
                            builder.AppendLine(value.ToString());
                        }
                    }
                }
            }

            // Company names come last; companyNames must not be null, since foreach would throw on
            // it.
            foreach (var companyName in companyNames)
            {
                builder.AppendLine(companyName);
            }

            return builder.ToString();
        }
    }
}
