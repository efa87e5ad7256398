/*
 * Gathers the IDs of notes, tasks, opportunities, invoices, phones, waybills, tickets and SMS
 * records that link-table DAOs connect to a given list of entities. The method first sorts the
 * input entity IDs by entity type. It then feeds each group through Split(2000) and runs one query
 * per link DAO for each resulting list, adding the matched item IDs to shared per-kind sets.
 * Finally it keys the non-empty sets by ItemType in the returned dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using Spring.Collections;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;
using PELDEBEX.Utils.Common;
using Spring.Data;

namespace PELDEBEX.ServerCluster.Relation
{
    public partial class RelationService : IRelationService, PELDEBEX.ServerCluster.Object.IService
    {

        /// <summary>
        /// The method only reads through the DAOs, so it runs inside a read-only Spring
        /// transaction.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IDictionary<ItemType, HashSet<Guid>> GetAllRelatedIds(IList<PELDEBEX.ServerCluster.Object.Entity> entities)
        {
            // Keys are added only for kinds that found at least one ID. Callers should test with
            // ContainsKey or TryGetValue rather than index every ItemType.
            Dictionary<ItemType, HashSet<Guid>> dict = new Dictionary<ItemType, HashSet<Guid>>();

            // These sets are shared across all the category, company, contact and project passes,
            // so an item linked to several input entities is stored once. For example, a note
            // linked to both company A and contact B adds one NoteId.
            HashSet<Guid> NoteIds = new HashSet<Guid>();
            HashSet<Guid> TaskIds = new HashSet<Guid>();
            HashSet<Guid> OpportunityIds = new HashSet<Guid>();
            HashSet<Guid> InvoiceIds = new HashSet<Guid>();
            HashSet<Guid> PhoneIds = new HashSet<Guid>();
            HashSet<Guid> WaybillIds = new HashSet<Guid>();
            HashSet<Guid> TicketIds = new HashSet<Guid>();
            HashSet<Guid> SMSIds = new HashSet<Guid>();


            // Input IDs are grouped per entity type, and a duplicate entity in the input collapses
            // to one ID here.
            HashSet<Guid> categoryIds = new HashSet<Guid>();
            HashSet<Guid> companyIds = new HashSet<Guid>();
            HashSet<Guid> contactIds = new HashSet<Guid>();
            HashSet<Guid> projectIds = new HashSet<Guid>();


            // A null entities list makes this foreach throw a NullReferenceException. An empty
            // list passes through every loop without a query and yields an empty dictionary.
            foreach (var e in entities)
            {
                // Entity types other than these four fall to the default branch, contribute no IDs
                // and trigger no queries.
                switch (e.EntityType)
                {
                    case EntityType.Category:
                        categoryIds.Add(e.Id);
                        break;
                    case EntityType.Company:
                        companyIds.Add(e.Id);
                        break;
                    case EntityType.Contact:
                        contactIds.Add(e.Id);
                        break;
                    case EntityType.Project:
                        projectIds.Add(e.Id);
                        break;
                    default:
                        break;
                }
            }
            // Category IDs are matched only against the note link table.
            foreach (var list in categoryIds.Split(2000))
            {
                // ToList runs the query for this list before its IDs are merged into NoteIds.
                foreach (var id in _noteToCategoryDao.GetQuery().Where(x => list.Contains(x.CategoryId)).Select(x => x.NoteId).ToList())
                {
                    NoteIds.Add(id);
                }
            }
            // Company IDs are matched against all eight link tables, with each chunk from
            // Split(2000) reused as the Contains filter for every query in this block.
            foreach (var list in companyIds.Split(2000))
            {
                foreach (var id in _noteToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.NoteId).ToList())
                {
                    NoteIds.Add(id);
                }


                foreach (var id in _taskToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.TaskId).ToList())
                {
                    TaskIds.Add(id);
                }


                foreach (var id in _opportunityToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.OpportunityId).ToList())
                {
                    OpportunityIds.Add(id);
                }


                foreach (var id in _invoiceToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.InvoiceId).ToList())
                {
                    InvoiceIds.Add(id);
                }


                foreach (var id in _phoneToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.PhoneId).ToList())
                {
                    PhoneIds.Add(id);
                }


                foreach (var id in _waybillToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.WaybillId).ToList())
                {
                    WaybillIds.Add(id);
                }


                foreach (var id in _ticketToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.TicketId).ToList())
                {
                    TicketIds.Add(id);
                }


                foreach (var id in _smsToCompanyDao.GetQuery().Where(x => list.Contains(x.CompanyId)).Select(x => x.SMSId).ToList())
                {
                    SMSIds.Add(id);
                }

            }
            // Contact IDs go through the same eight link tables as companies, adding into the same
            // shared sets.
            foreach (var list in contactIds.Split(2000))
            {
                foreach (var id in _noteToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.NoteId).ToList())
                {
                    NoteIds.Add(id);
                }


                foreach (var id in _taskToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.TaskId).ToList())
                {
                    TaskIds.Add(id);
                }


                foreach (var id in _opportunityToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.OpportunityId).ToList())
                {
                    OpportunityIds.Add(id);
                }


                foreach (var id in _invoiceToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.InvoiceId).ToList())
                {
                    InvoiceIds.Add(id);
                }


                foreach (var id in _phoneToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.PhoneId).ToList())
                {
                    PhoneIds.Add(id);
                }


                foreach (var id in _waybillToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.WaybillId).ToList())
                {
                    WaybillIds.Add(id);
                }


                foreach (var id in _ticketToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.TicketId).ToList())
                {
                    TicketIds.Add(id);
                }


                foreach (var id in _smsToContactDao.GetQuery().Where(x => list.Contains(x.ContactId)).Select(x => x.SMSId).ToList())
                {
                    SMSIds.Add(id);
                }

            }
            // Project IDs are matched only against the note, task and opportunity link tables.
            // Projects never add invoice, phone, waybill, ticket or SMS IDs.
            foreach (var list in projectIds.Split(2000))
            {
                foreach (var id in _noteToProjectDao.GetQuery().Where(x => list.Contains(x.ProjectId)).Select(x => x.NoteId).ToList())
                {
                    NoteIds.Add(id);
                }


                foreach (var id in _taskToProjectDao.GetQuery().Where(x => list.Contains(x.ProjectId)).Select(x => x.TaskId).ToList())
                {
                    TaskIds.Add(id);
                }


                foreach (var id in _opportunityToProjectDao.GetQuery().Where(x => list.Contains(x.ProjectId)).Select(x => x.OpportunityId).ToList())
                {
                    OpportunityIds.Add(id);
                }

            }

            // Empty sets are left out of the result, so a company-only input with no linked tasks
            // yields no ItemType.Task key.
            if (NoteIds.Count > 0)
            {
                dict[ItemType.Note] = NoteIds;
            }
            if (TaskIds.Count > 0)
            {
                dict[ItemType.Task] = TaskIds;
            }
            if (OpportunityIds.Count > 0)
            {
                dict[ItemType.Opportunity] = OpportunityIds;
            }
            if (InvoiceIds.Count > 0)
            {
                // Invoice IDs are stored under ItemType.Accounting, not under a key named for
                // invoices.
                dict[ItemType.Accounting] = InvoiceIds;
            }
            if (PhoneIds.Count > 0)
            {
                dict[ItemType.Phone] = PhoneIds;
            }
            if (WaybillIds.Count > 0)
            {
                dict[ItemType.Waybill] = WaybillIds;
            }
            if (TicketIds.Count > 0)
            {
                dict[ItemType.Ticket] = TicketIds;
            }
            if (SMSIds.Count > 0)
            {
                dict[ItemType.SMS] = SMSIds;
            }
            // The sets themselves are placed in the dictionary, so the caller receives the same
            // HashSet instances that were filled above.
            return dict;
        }
    }
}
