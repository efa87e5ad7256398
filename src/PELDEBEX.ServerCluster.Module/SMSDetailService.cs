/*
 * Manages SMS detail records on top of the generic object service, using a detail DAO for queries
 * and updates and a main DAO for the parent SMS main. Paged loading always carries an SMSMainId
 * filter. Marking details read can also mark their shared parent main read, inside one
 * repeatable-read transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSDetailService : ObjectService<SMSDetail>, ISMSDetailService
    {
        private readonly ISMSDetailDao _smsDetailDao;
        private readonly ISMSMainDao _smsMainDao;

        public SMSDetailService(ISMSDetailDao smsDetailDao, ISMSMainDao smsMainDao)
            : base(smsDetailDao)
        {
            _smsDetailDao = smsDetailDao;
            _smsMainDao = smsMainDao;
        }

        /// <summary>
        /// Normalises a null request or null filter list to empty ones. If no filter on SMSMainId
        /// is present, it adds an EqualsTo filter on that property whose value is false.ToString(),
        /// then delegates to the base loader.
        /// </summary>
        public override ListResponse<SMSDetail> LoadAll(PageSortFilter pageSortFilter)
        {
            if (pageSortFilter == null)
            {
                pageSortFilter = new PageSortFilter();
            }

            if (pageSortFilter.Filters == null)
            {
                pageSortFilter.Filters = new List<Filter>();
            }

            if (pageSortFilter.Filters.All(m => m.Property != "SMSMainId"))
            {
                pageSortFilter.Filters.Add(new Filter("SMSMainId", false.ToString(), FilterOperation.EqualsTo));
            }

            return base.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// Repeatable-read isolation keeps the unread check below consistent with the updates made
        /// earlier in the same call.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public SMSMain MarkAsRead(IList<Guid> ids)
        {
            var detailList = _smsDetailDao.GetQuery().Where(m => ids.Contains(m.Id)).ToList();
            // Ids that match no detail, including an empty list, give null rather than an
            // exception.
            if (detailList.Count == 0)
            {
                return null;
            }

            // Details from two or more different mains are rejected before any of them is changed.
            if (detailList.Select(m => m.SMSMainId).Distinct().Count() != 1)
            {
                throw new ApplicationException("Not all SMS details are belonging to a same SMS main.");
            }

            foreach (var detail in detailList)
            {
                detail.IsRead = true;
                Update(detail);
            }

            var smsMainId = detailList[0].SMSMainId;

            // The query runs after the updates, so details just marked count as read. For example,
            // marking two of a main's three details leaves one unread, and the main stays unread.
            var hasUnRead = _smsDetailDao.GetQuery().Any(m => m.SMSMainId == smsMainId && !m.IsRead);
            var smsMain = _smsMainDao.Get(smsMainId);
            var ret = smsMain;
            // The main is written only when it actually changes; otherwise the loaded instance is
            // returned as is.
            if (!hasUnRead && !smsMain.IsRead)
            {
                smsMain.IsRead = true;
                ret = _smsMainDao.Update(smsMain);
            }

            return ret;
        }
    }
}
