/*
 * Reconciles the stored date ranges that link a contact to a company. The two read methods return
 * every range for a contact or for a company, newest start date first. UpdateDateRange takes the
 * full submitted list for one contact and company pair and merges entries that share a key of
 * first name, last name and start date. It then compares that list with the stored rows, deleting,
 * updating or saving rows by key. All data access goes through the injected DAO, which is also
 * handed to the ObjectService base.
 */
using Spring.Transaction.Interceptor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ContactToCompanyDateRangeService : ObjectService<ContactToCompanyDateRange>,
        IContactToCompanyDateRangeService
    {
        private readonly IContactToCompanyDateRangeDao _contactToCompanyDateRangeDao;

        public ContactToCompanyDateRangeService(IContactToCompanyDateRangeDao contactToCompanyDateRangeDao)
            : base(contactToCompanyDateRangeDao)
        {
            this._contactToCompanyDateRangeDao = contactToCompanyDateRangeDao;
        }

        [Transaction(ReadOnly = true)]
        public async Task<IList<ContactToCompanyDateRange>> LoadAllByContactId(Guid contactId)
        {
            // The awaited task is already complete, so the query runs synchronously before the
            // returned task finishes.
            await System.Threading.Tasks.Task.CompletedTask;
            return this._contactToCompanyDateRangeDao.GetQuery().Where(i => i.ContactId == contactId)
                .OrderByDescending(i => i.StartDate).ToList();
        }

        [Transaction(ReadOnly = true)]
        public async Task<IList<ContactToCompanyDateRange>> LoadAllByCompanyId(Guid companyId)
        {
            await System.Threading.Tasks.Task.CompletedTask;
            return this._contactToCompanyDateRangeDao.GetQuery().Where(i => i.CompanyId == companyId)
                .OrderByDescending(i => i.StartDate).ToList();
        }

        /// <summary>
        /// Repeatable read keeps the stored rows read below from being changed by others before
        /// this transaction's deletes, updates and saves commit.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public async System.Threading.Tasks.Task UpdateDateRange(Guid contactId, Guid companyId, IList<ContactToCompanyDateRange> dateRanges)
        {
            await System.Threading.Tasks.Task.CompletedTask;
            // An empty Guid is rejected with ArgumentNullException, not ArgumentException.
            if (contactId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(contactId));
            }

            if (companyId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(companyId));
            }

            if (dateRanges == null)
            {
                throw new ArgumentNullException(nameof(dateRanges));
            }

            // This writes the ids onto the caller's own objects.
            foreach (var item in dateRanges)
            {
                item.ContactId = contactId;
                item.CompanyId = companyId;
            }

            var newDateRangeByRangeDictionary = new Dictionary<(string, string, DateTime?), ContactToCompanyDateRange>();
            // Sorting by EndDate ascending puts null end dates first, so later duplicates can
            // replace them. For example, an open-ended entry followed by one with an end date
            // under the same key gives a single entry carrying that end date.
            foreach (var item in dateRanges.OrderBy(e => e.EndDate))
            {
                // The first item seen for a key is kept, and later duplicates only fill in a
                // non-null EndDate or a non-blank Comment.
                if (newDateRangeByRangeDictionary.TryGetValue((item.ContactFirstName, item.ContactLastName, item.StartDate), out var exist))
                {
                    if (item.EndDate.HasValue)
                    {
                        exist.EndDate = item.EndDate;
                    }
                    if (!string.IsNullOrWhiteSpace(item.Comment))
                    {
                        exist.Comment = item.Comment;
                    }
                    continue;
                }
                else
                {
                    newDateRangeByRangeDictionary.Add((item.ContactFirstName, item.ContactLastName, item.StartDate),
                        item);
                }
            }

            var oldDateRanges = this._contactToCompanyDateRangeDao.GetQuery().Where(e =>
                e.ContactId == contactId && e.CompanyId == companyId).ToList();

            var oldDateRangeByRangeDictionary = new Dictionary<(string, string, DateTime?), ContactToCompanyDateRange>();
            foreach (var item in oldDateRanges)
            {
                // If stored rows share a key, the last one read is the one compared.
                oldDateRangeByRangeDictionary[(item.ContactFirstName, item.ContactLastName, item.StartDate)] = item;
            }

            // Keys only in storage are deleted, keys in both are candidates for update, and keys
            // only in the submitted list are added.
            var deleteItems = oldDateRangeByRangeDictionary.Where(m => !newDateRangeByRangeDictionary.ContainsKey(m.Key))
                .Select(m => m.Value).ToList();
            var updateItems = newDateRangeByRangeDictionary.Where(m => oldDateRangeByRangeDictionary.ContainsKey(m.Key))
                .Select(m => m.Value).ToList();
            var addItems = newDateRangeByRangeDictionary.Where(m => !oldDateRangeByRangeDictionary.ContainsKey(m.Key))
                .Select(m => m.Value).ToList();
            foreach (var item in deleteItems)
            {
                this._contactToCompanyDateRangeDao.Delete(item.Id);
            }
            foreach (var item in updateItems)
            {
                // Changes are copied onto the stored entity so it keeps its Id, and Update runs
                // only when EndDate or Comment differs. A null Comment and an empty one count as
                // different.
                var oldItem = oldDateRangeByRangeDictionary[(item.ContactFirstName, item.ContactLastName, item.StartDate)];
                var updated = false;
                if (item.EndDate != oldItem.EndDate)
                {
                    oldItem.EndDate = item.EndDate;
                    updated = true;
                }
                if (oldItem.Comment != item.Comment)
                {
                    oldItem.Comment = item.Comment;
                    updated = true;
                }
                if (updated)
                {
                    this._contactToCompanyDateRangeDao.Update(oldItem);
                }
            }
            foreach (var item in addItems)
            {
                // A fresh entity is built, so the submitted item's Id and any fields not copied
                // here are not saved.
                var newItem = new ContactToCompanyDateRange
                {
                    ContactId = contactId,
                    CompanyId = companyId,
                    ContactFirstName = item.ContactFirstName,
                    ContactLastName = item.ContactLastName,
                    StartDate = item.StartDate,
                    EndDate = item.EndDate,
                    Comment = item.Comment
                };
                this._contactToCompanyDateRangeDao.Save(newItem);
            }
        }
    }
}
