/*
 * Holds five store id checkers supplied through the constructor and hands them out as one list in
 * a fixed order: account, category, contact, calendar, email. All five share the
 * IOutlookStoreIdChecker type, so which field gets which checker depends only on the constructor's
 * parameter position.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookStoreIdCheckerConfig : IOutlookStoreIdCheckerConfig
    {
        private readonly IOutlookStoreIdChecker _outlookContactStoreIdChecker;
        private readonly IOutlookStoreIdChecker _outlookEmailStoreIdChecker;
        private readonly IOutlookStoreIdChecker _outlookCalendarStoreIdChecker;
        private readonly IOutlookStoreIdChecker _outlookCategoryStoreIdChecker;
        private readonly IOutlookStoreIdChecker _outlookAccountStoreIdChecker;

        /// <summary>
        /// The parameter order is category, calendar, email, contact, account, which differs from
        /// the order GetStoreIdCheckers returns.
        /// </summary>
        public OutlookStoreIdCheckerConfig(IOutlookStoreIdChecker outlookCategoryStoreIdChecker,
            IOutlookStoreIdChecker outlookCalendarStoreIdChecker,
            IOutlookStoreIdChecker outlookEmailStoreIdChecker,
            IOutlookStoreIdChecker outlookContactStoreIdChecker,
            IOutlookStoreIdChecker outlookAccountStoreIdChecker)
        {
            _outlookCategoryStoreIdChecker = outlookCategoryStoreIdChecker;
            _outlookCalendarStoreIdChecker = outlookCalendarStoreIdChecker;
            _outlookEmailStoreIdChecker = outlookEmailStoreIdChecker;
            _outlookContactStoreIdChecker = outlookContactStoreIdChecker;
            _outlookAccountStoreIdChecker = outlookAccountStoreIdChecker;
        }

        public IReadOnlyList<IOutlookStoreIdChecker> GetStoreIdCheckers()
        {
            // A new list is built on each call, so callers may change it without affecting later
            // calls. The order here is the order in which the refresh queries the checkers and
            // then updates them.
            var outlookStoreIdCheckers = new List<IOutlookStoreIdChecker>
            {
                _outlookAccountStoreIdChecker,
                _outlookCategoryStoreIdChecker,
                _outlookContactStoreIdChecker,
                _outlookCalendarStoreIdChecker,
                _outlookEmailStoreIdChecker
            };

            return outlookStoreIdCheckers;
        }
    }
}
