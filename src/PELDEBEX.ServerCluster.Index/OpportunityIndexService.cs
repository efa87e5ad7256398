/*
 * Turns opportunities that have a given index status into search-index documents, at most 100 per
 * call. LoadAll reads the batch and loads the contact, company and project links for the whole
 * batch in three queries. For each opportunity it then computes a permission string from the
 * assignees and the owner. An opportunity with a permission gets one IndexInfo holding its fixed
 * fields, details from the first readable linked contact and company, its extension values, a
 * relation list and a free-text Content field built by BuildIndexFieldContent. One without a
 * permission is passed to UpdateIndexFields instead, and a failure is logged per opportunity
 * before the loop moves on.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public class OpportunityIndexService : IndexService<IOpportunityDao, OpportunityIndex, OpportunityIndexHistory>
    {
        /// <summary>
        /// Logger named after the declaring type, which is found by reflection rather than written
        /// out.
        /// </summary>
        private static readonly ILogger Log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Gives the permission string for an opportunity and a set of identity ids; an empty
        /// result keeps that opportunity out of the returned documents.
        /// </summary>
        private readonly IPermissionDao m_permissionDao;
        /// <summary>
        /// Supplies the map from field name to index field definition that every IndexField below
        /// is built from.
        /// </summary>
        private readonly IIndexFieldService m_indexFieldService;
        /// <summary>
        /// Link DAOs, queried once per batch in LoadAll and turned into lookups keyed by
        /// opportunity id. Contact and company links feed the contact details, and all three feed
        /// the relation field.
        /// </summary>
        private readonly IOpportunityToContactDao m_opportunityToContactDao;
        private readonly IOpportunityToCompanyDao m_opportunityToCompanyDao;
        private readonly IOpportunityToProjectDao m_opportunityToProjectDao;

        /// <summary>
        /// opportunityDao, indexDao and indexHistoryDao go to the base class; the rest are kept for
        /// building documents.
        /// </summary>
        public OpportunityIndexService(IOpportunityDao opportunityDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, IIndexFieldService opportunityIndexFieldService, IOpportunityToContactDao opportunityToContactDao, IOpportunityToCompanyDao opportunityToCompanyDao, IOpportunityToProjectDao opportunityToProjectDao)
            : base(opportunityDao, indexDao, indexHistoryDao)
        {
            m_permissionDao = permissionDao;
            m_indexFieldService = opportunityIndexFieldService;
            m_opportunityToContactDao = opportunityToContactDao;
            m_opportunityToCompanyDao = opportunityToCompanyDao;
            m_opportunityToProjectDao = opportunityToProjectDao;
        }

        /// <summary>
        /// Tags the documents this service produces as opportunity results.
        /// </summary>
        protected override ResultType Type { get { return ResultType.Opportunity; } }

        /// <summary>
        /// Maps indexUpdate onto IndexStatus by its name, so the two enums depend on sharing member
        /// names. The list holds only the opportunities that had a permission and were built
        /// without an exception.
        /// </summary>
        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            var statuses = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString(), false);
            // Take(100) caps each call; no ordering is applied, so which matching rows form the
            // batch is left to the data source.
            var opportunityIds = m_objectDao.GetQuery().Where(e => e.IndexStatus == statuses).Take(100);
            // ToList runs the query once, so the id list and the loop below work on the same set
            // of opportunities.
            var opportunitys = opportunityIds.ToList();
            // The id list is captured by the three Contains filters, so each link table is read
            // with one query for the whole batch instead of one per opportunity.
            var opportunityIdsList = opportunitys.Select(e => e.Id).ToList();

            // ToLookup returns an empty sequence for a key with no entries, so opportunities
            // without links pass through the loops below with no special case; links (7,3) and
            // (7,9) give opportunityContacts[7] = {3, 9}.
            var opportunityContacts = m_opportunityToContactDao.GetQuery().Where(e => opportunityIdsList.Contains(e.OpportunityId)).ToLookup(e => e.OpportunityId, e => e.ContactId);
            var opportunityCompanys = m_opportunityToCompanyDao.GetQuery().Where(e => opportunityIdsList.Contains(e.OpportunityId)).ToLookup(e => e.OpportunityId, e => e.CompanyId);
            var opportunityProjects = m_opportunityToProjectDao.GetQuery().Where(e => opportunityIdsList.Contains(e.OpportunityId)).ToLookup(e => e.OpportunityId, e => e.ProjectId);

            // Extension metadata is read once per batch and shared by the field loop and
            // BuildIndexFieldContent.
            var metas = ExtensionDaoFactory.OpportunityMetas;

            var result = new List<IndexInfo>();
            foreach (var e in opportunitys)
            {
                // Declared for each opportunity, so one with no readable contact or company never
                // keeps the values of an earlier one in the batch.
                var firstName = string.Empty;
                var lastName = string.Empty;
                var company = string.Empty;
                var contactComment = string.Empty;
                var contactEmail = string.Empty;
                var contactPhone = string.Empty;
                var contactAddress = string.Empty;

                // All work for one opportunity sits inside the try, so one failure is logged and
                // skipped while the rest of the batch goes on.
                try
                {
                    var index = new IndexInfo();

                    // The owner joins the assignee ids, and the combined list decides the
                    // permission; an owner who is also an assignee appears twice.
                    var identityIds = e.Assignees.Select(m => m.User.Id).ToList();
                    identityIds.Add(e.OwnerId);
                    var permission = m_permissionDao.GetPermission<Opportunity>(e.Id, identityIds);
                    var indexFields = m_indexFieldService.GetIndexFieldInfos();

                    // A null or empty permission means no document is built for this opportunity.
                    if (!string.IsNullOrEmpty(permission))
                    {
                        var assigneeIds = e.Assignees.Select(m => m.User.Id.ToString()).ToList();

                        // One database access scope covers both the contact and the company reads
                        // and is disposed before the extension is loaded.
                        using (var access = Database.Access.NewAccess("Index"))
                        {
                            // Only the first contact that reads back with a Contact is used; with
                            // links {3, 9} where 3 reads back empty, the details come from 9.
                            foreach (var contactId in opportunityContacts[e.Id])
                            {
                                var contactLong = ContactOps.Read(access, contactId);
                                if (contactLong?.Contact == null)
                                    continue;

                                firstName = contactLong.Contact.FirstName;
                                lastName = contactLong.Contact.LastName;
                                contactComment = contactLong.Contact.Comment;
                                // FirstOrDefault yields null when no default email, phone or
                                // address exists, replacing the empty-string starting value.
                                contactEmail = contactLong.EmailAddresses.Where(n => n.IsDefault).Select(k => k.Email).FirstOrDefault();
                                contactPhone = contactLong.PhoneNumbers.Where(n => n.IsDefault).Select(k => k.ToString()).FirstOrDefault();
                                contactAddress = contactLong.PostAddresses.Where(n => n.IsDefault).Select(k => k.ToString()).FirstOrDefault();

                                // Company name taken through the contact; the loop below
                                // overwrites it when a directly linked company reads back.
                                company = CompanyOps.ReadCompanyNameFromContactId(access, contactId);

                                break;
                            }

                            // The first readable directly linked company takes precedence over the
                            // company found through the contact.
                            foreach (var companyId in opportunityCompanys[e.Id])
                            {
                                var entity = Database.EntityDao<Entity.Company>.Read(access, companyId);
                                if (entity == null)
                                    continue;

                                company = entity.CompanyName;

                                break;
                            }
                        }

                        var opportunityExtension = ExtensionDaoFactory.OpportunityExtensionDao.Load(e.Id);
                        // Content is built from the same contact values that are indexed as
                        // separate fields below.
                        var fieldContent = BuildIndexFieldContent(e, firstName, lastName, company, contactComment, contactEmail, contactPhone, contactAddress, opportunityExtension, metas);

                        // Each fixed field is looked up by name in indexFields; an exception from
                        // any lookup lands in the catch and drops the whole opportunity.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Id.Name], e.Id));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Name.Name], e.Name));
                        // Lowercased copy stored alongside the name; the null-conditional keeps a
                        // null Name from throwing.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.NameLowercase.Name], e.Name?.ToLower()));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.StageId.Name], e.Stage.Id));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ExpiryDate.Name], e.ExpiryDate));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.FollowUpDate.Name], e.FollowUpDate));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Probability.Name], e.Probability));
                        // SaleAmount is stored in the index as a double.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.SaleAmount.Name], System.Convert.ToDouble(e.SaleAmount)));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CurrencyId.Name], e.Currency.Id));
                        // Adds one Assignee field per assignee, so an opportunity with three
                        // assignees carries three Assignee fields.
                        foreach (var assigneeId in assigneeIds)
                        {
                            index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Assignee.Name], assigneeId));
                        }
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Comment.Name], e.Comment));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.TypeId.Name], e.Type.Id));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_1.Name], e.CustomField1));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_2.Name], e.CustomField2));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_3.Name], e.CustomField3));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_4.Name], e.CustomField4));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_5.Name], e.CustomField5));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_6.Name], e.CustomField6));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_7.Name], e.CustomField7));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CustomField_8.Name], e.CustomField8));

                        // Contact fields hold empty strings when no linked contact was readable,
                        // or null where no default email, phone or address existed.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactFirstName.Name], firstName));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactLastName.Name], lastName));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactComment.Name], contactComment));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactLastNameLowercase.Name], lastName?.ToLower()));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactEmail.Name], contactEmail));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactPhone.Name], contactPhone));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactAddress.Name], contactAddress));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ContactCompany.Name], company));
                        
                        // Creator and modifier are indexed as user names resolved by IndexUtils.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CreatedBy.Name], IndexUtils.GetUserName(e.CreatedBy)));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ModifiedBy.Name], IndexUtils.GetUserName(e.ModifiedBy)));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.CreatedOn.Name], e.CreatedOn));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.ModifiedOn.Name], e.ModifiedOn));

                        // Extension values are added only when non-null and when their name has an
                        // index field definition; unlike the fixed fields, a missing definition is
                        // skipped rather than raising an error.
                        if (opportunityExtension != null)
                        {
                            foreach (var metaDataInfo in metas)
                            {
                                var value = opportunityExtension.Extensions[metaDataInfo.Name];
                                if (value != null && indexFields.TryGetValue(metaDataInfo.Name, out var indexField))
                                {
                                    // ComboMultiAdv values expand into one field per entry; a
                                    // value that is not an IList<string> is passed over by the
                                    // continue, so nothing is indexed for it.
                                    if (metaDataInfo.DataType == DataType.ComboMultiAdv)
                                    {
                                        if (value is IList<string> multiValues)
                                        {
                                            foreach (var multiValue in multiValues)
                                            {
                                                index.Fields.Add(new IndexField(indexField, multiValue));
                                            }
                                        }
                                        continue;
                                    }
                                    index.Fields.Add(new IndexField(indexField, value));
                                }
                            }
                        }

                        // Relation text gets one line per link in the form type:id, contacts
                        // first, then companies, then projects.
                        var allIdsBuilder = new StringBuilder();
                        foreach (var id in opportunityContacts[e.Id])
                        {
                            allIdsBuilder.AppendLine(string.Format("{0}:{1}", EntityType.Contact, id));
                        }
                        foreach (var id in opportunityCompanys[e.Id])
                        {
                            allIdsBuilder.AppendLine(string.Format("{0}:{1}", EntityType.Company, id));
                        }
                        foreach (var id in opportunityProjects[e.Id])
                        {
                            allIdsBuilder.AppendLine(string.Format("{0}:{1}", EntityType.Project, id));
                        }
                        // The StringBuilder itself is passed as the field value.
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.RelationId.Name], allIdsBuilder));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Permission.Name], permission));
                        index.Fields.Add(new IndexField(indexFields[ExtensionDef.Field.Content.Name], fieldContent));

                        result.Add(index);
                    }
                    else
                    {
                        // Without a permission the id goes to the base UpdateIndexFields and no
                        // document is added.
                        UpdateIndexFields(e.Id);
                    }
                }
                catch (System.Exception ex)
                {
                    Log.LogError(ex, "Index fields update failed.");
                }

                // Sleep runs after every opportunity, including failed and permission-less ones.
                Sleep();
            }

            return result;
        }

        /// <summary>
        /// Builds the Content text with one AppendLine per value in a fixed order; a null string
        /// still adds an empty line.
        /// </summary>
        private string BuildIndexFieldContent(Opportunity e, string firstName, string lastName, string company, string contactComment, string contactEmail, string contactPhone, string contactAddress, OpportunityExtension extension, IList<OpportunityMeta> metas)
        {
            var contentBuilder = new StringBuilder();
            contentBuilder.AppendLine(e.Name);
            // Invariant culture keeps numbers the same on every server locale, so 0.25 is written
            // as "0.25" and never "0,25".
            contentBuilder.AppendLine(e.Probability.ToString(System.Globalization.CultureInfo.InvariantCulture));
            contentBuilder.AppendLine(e.SaleAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // A null expiry date writes no line, so a value's line position in the text is not
            // fixed.
            if (e.ExpiryDate != null)
                contentBuilder.AppendLine(e.ExpiryDate.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            contentBuilder.AppendLine(e.Stage.Name);
            contentBuilder.AppendLine(e.Type.Name);
            contentBuilder.AppendLine(e.Comment);
            contentBuilder.AppendLine(e.CustomField1);
            contentBuilder.AppendLine(e.CustomField2);
            contentBuilder.AppendLine(e.CustomField3);
            contentBuilder.AppendLine(e.CustomField4);
            contentBuilder.AppendLine(e.CustomField5);
            contentBuilder.AppendLine(e.CustomField6);
            contentBuilder.AppendLine(e.CustomField7);
            contentBuilder.AppendLine(e.CustomField8);

            // Contact and company values are appended as received from LoadAll.
            contentBuilder.AppendLine(firstName);
            contentBuilder.AppendLine(lastName);
            contentBuilder.AppendLine(contactComment);
            contentBuilder.AppendLine(contactEmail);
            contentBuilder.AppendLine(contactPhone);
            contentBuilder.AppendLine(contactAddress);
            contentBuilder.AppendLine(company);

            if (e.Extension != null)
            {
                foreach (var metaDataInfo in metas)
                {
                    // The meta's data type is mapped to an index field type, which chooses the
                    // formatting; the date types cast the value to DateTime.
                    var dataType = IndexUtils.GetIndexFieldType(metaDataInfo.DataType);
                    var value = extension.Extensions[metaDataInfo.Name];
                    if (value != null)
                    {
                        // DateTime goes through FormatISODateTime, Date is written as yyyy-MM-dd
                        // and Time as HH:mm:ss.
                        if (dataType == IndexFieldType.DateTime)
                            contentBuilder.AppendLine(Format.FormatISODateTime((System.DateTime)value));
                        else if (dataType == IndexFieldType.Date)
                            contentBuilder.AppendLine(((System.DateTime)value).ToString("yyyy-MM-dd"));
                        else if (dataType == IndexFieldType.Time)
                            contentBuilder.AppendLine(((System.DateTime)value).ToString("HH:mm:ss"));
                        else if (dataType == IndexFieldType.Combo)
                        {
                            // A Combo value that is not an IList<string> adds nothing, and blank
                            // entries of a list are skipped.
                            var valuesList = value as IList<string> ?? new List<string>();
                            foreach (var son in valuesList)
                            {
                                if (!string.IsNullOrWhiteSpace(son))
                                    contentBuilder.AppendLine(son);
                            }
                        }
                        else
                            contentBuilder.AppendLine(value.ToString());
                    }
                }
            }

            return contentBuilder.ToString();
        }

    }
}
