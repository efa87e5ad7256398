/*
 * Builds search-index records for phone calls, one batch per call of LoadAll. It reads up to 100
 * phones whose index status matches the requested update method and fetches their contact and
 * company links in two bulk queries. Each phone with a non-empty permission string gets an
 * IndexInfo holding its call fields, details of its first readable contact and company, a list of
 * linked entities and a text block from GetEntityAnchor. A phone without a permission goes to
 * UpdateIndexFields instead of into the result. Field descriptors are looked up by name from the
 * injected field service, so each name used here must exist there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class PhoneIndexService : IndexService<IPhoneDao, PhoneIndex, PhoneIndexHistory>
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        private readonly IPermissionDao _permissionDao;
        private readonly IPhoneToContactDao _phoneToContactDao;
        private readonly IPhoneToCompanyDao _phoneToCompanyDao;
        private readonly IIndexFieldService _indexFieldService;

        public PhoneIndexService(IPhoneDao phoneDao, IIndexDao indexDao, IIndexDao indexHistoryDao,
            IPermissionDao permissionDao, IPhoneToContactDao phoneToContactDao, IPhoneToCompanyDao phoneToCompanyDao, IIndexFieldService phoneIndexFieldService)
            : base(phoneDao, indexDao, indexHistoryDao)
        {
            _permissionDao = permissionDao;
            _phoneToContactDao = phoneToContactDao;
            _phoneToCompanyDao = phoneToCompanyDao;
            _indexFieldService = phoneIndexFieldService;
        }

        protected override ResultType Type => ResultType.Phone;

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // Converts the update method to an IndexStatus through its name, so both enums must
            // share member names for the parse to succeed.
            IndexStatus indexStatus = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString());

            // At most 100 phones are returned per call, and phones with the same status beyond
            // that are left for a later call.
            IList<Phone> phoneEntities = m_objectDao.GetQuery().Where(x => x.IndexStatus == indexStatus).Take(100).ToList();
            IList<Guid> phoneIds = phoneEntities.Select(x => x.Id).ToList();

            // Links are loaded for the whole batch at once rather than per phone. Indexing a
            // lookup with a phone that has no links gives an empty sequence, so the loops below
            // simply run zero times.
            ILookup<Guid, Guid> contactIdsLookup = _phoneToContactDao.GetQuery().Where(x => phoneIds.Contains(x.PhoneId)).ToLookup(x => x.PhoneId, x => x.ContactId);
            ILookup<Guid, Guid> companyIdsLookup = _phoneToCompanyDao.GetQuery().Where(x => phoneIds.Contains(x.PhoneId)).ToLookup(x => x.PhoneId, x => x.CompanyId);

            IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos = _indexFieldService.GetIndexFieldInfos();

            string firstName = string.Empty;
            string lastName = string.Empty;
            string contactComment = string.Empty;
            string contactEmail = string.Empty;
            string contactAddress = string.Empty;
            string companyName = string.Empty;

            List<IndexInfo> indexInfos = new List<IndexInfo>();
            foreach (Phone phone in phoneEntities)
            {
                // The values are reset for each phone so that contact data found for one phone
                // does not carry over into the fields of a phone without a contact.
                firstName = string.Empty;
                lastName = string.Empty;
                contactComment = string.Empty;
                contactEmail = string.Empty;
                contactAddress = string.Empty;
                companyName = string.Empty;

                try
                {
                    // A null or empty permission means the phone is not indexed and is handed to
                    // UpdateIndexFields in the else branch.
                    string permission = _permissionDao.GetPermission<Phone>(phone.Id, phone.OwnerId);
                    if (!string.IsNullOrEmpty(permission))
                    {
                        using (Access acc = Access.NewAccess("PhoneIndexService"))
                        {
                            // Only the first contact that reads back with a Contact supplies name,
                            // comment, email, address and company name, and the loop then stops.
                            // Later contacts appear only in the anchor lines.
                            foreach (Guid contactId in contactIdsLookup[phone.Id])
                            {
                                ContactLong contactLong = ContactOps.Read(acc, contactId);
                                if (contactLong?.Contact != null)
                                {
                                    firstName = contactLong.Contact.FirstName;
                                    lastName = contactLong.Contact.LastName;
                                    contactComment = contactLong.Contact.Comment;
                                    // FirstOrDefault yields null when the contact has no default
                                    // entry, so EMail and Address can hold null rather than an
                                    // empty string.
                                    contactEmail = contactLong.EmailAddresses.Where(x => x.IsDefault).Select(x => x.Email).FirstOrDefault();
                                    contactAddress = contactLong.PostAddresses.Where(x => x.IsDefault).Select(x => x.ToString()).FirstOrDefault();
                                    companyName = CompanyOps.ReadCompanyNameFromContactId(acc, contactId);
                                    break;
                                }
                            }

                            // A company linked directly to the phone overrides the company name
                            // taken from the contact above. Only the first company that reads back
                            // non-null is used.
                            foreach (Guid companyId in companyIdsLookup[phone.Id])
                            {
                                Entity.Company company = Database.EntityDao<Entity.Company>.Read(acc, companyId);
                                if (company != null)
                                {
                                    companyName = company.CompanyName;
                                    break;
                                }
                            }
                        }

                        IndexInfo indexInfo = new IndexInfo();

                        string anchor = GetEntityAnchor(phone);

                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Id"], phone.Id));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["SourceNumber"], phone.SourceNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Direction"], phone.Direction));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CalleeName"], phone.CalleeName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CalleeNumber"], phone.CalleeNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CallerName"], phone.CallerName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CallerNumber"], phone.CallerNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["StartTime"], phone.StartTime));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["EndTime"], phone.EndTime));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Duration"], Convert.ToInt32(phone.Duration)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["PhoneStatus"], phone.Status));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["FirstName"], firstName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["LastName"], lastName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["ContactComment"], contactComment));
                        // Lower-cased copy of the last name, and it is null when LastName is null.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["ContactLastName"], lastName?.ToLower()));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["EMail"], contactEmail));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Address"], contactAddress));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CompanyName"], companyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Creator"], IndexUtils.GetUserName(phone.CreatedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["LastEditor"], IndexUtils.GetUserName(phone.ModifiedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["CreateTime"], phone.CreatedOn));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["ChangeTime"], phone.ModifiedOn));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Comment"], phone.Comment));
                        // Stage is dereferenced here and in GetEntityAnchor. A null Stage throws,
                        // and the catch below logs it, so the phone is left out of the result.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["StageId"], phone.Stage.Id));

                        // Holds one line per linked entity, formatted as the entity type followed
                        // by a hyphen and the id. Every linked contact and company is listed,
                        // including ones that could not be read above.
                        StringBuilder anchorLine = new StringBuilder();
                        foreach (Guid contactId in contactIdsLookup[phone.Id])
                        {
                            anchorLine.AppendLine($"{EntityType.Contact}-{contactId}");
                        }

                        foreach (Guid companyId in companyIdsLookup[phone.Id])
                        {
                            anchorLine.AppendLine($"{EntityType.Company}-{companyId}");
                        }

                        // The builder itself is passed to the field, not its string value.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Anchor"], anchorLine));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Permission"], permission));
                        // The Data field carries the descriptive text built by GetEntityAnchor,
                        // while Anchor above carries the linked entity ids.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos["Data"], anchor));

                        indexInfos.Add(indexInfo);
                    }
                    else
                    {
                        UpdateIndexFields(phone.Id);
                    }
                }
                catch (Exception e)
                {
                    // Failures are handled per phone: the error is logged with the phone id and
                    // the loop moves on, so one bad record neither aborts the batch nor appears in
                    // it.
                    Logger.LogError(e, "itemId = {ItemId}", phone.Id);
                }

                // Runs after every phone, whether it was indexed, skipped or failed.
                Sleep();
            }

            return indexInfos;
        }

        /// <summary>
        /// Joins the call's direction, parties, status, comment and stage into newline-separated
        /// text. A null string still appends an empty line, so each value keeps its line position.
        /// </summary>
        private string GetEntityAnchor(Phone entity)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(entity.Direction.ToString());
            sb.AppendLine(entity.CallerName);
            sb.AppendLine(entity.CallerNumber);
            sb.AppendLine(entity.CalleeName);
            sb.AppendLine(entity.CalleeNumber);
            sb.AppendLine(entity.Status.ToString());
            sb.AppendLine(entity.Comment);
            sb.AppendLine(entity.Stage.ToString());
            return sb.ToString();
        }
    }
}
