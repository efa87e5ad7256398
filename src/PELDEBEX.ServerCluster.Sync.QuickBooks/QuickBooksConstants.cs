/*
 * Setting key strings and QuickBooks Desktop field length values, all of them compile-time
 * constants.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public static class QuickBooksConstants
    {
        /// <summary>
        /// Each of these three keys is a string equal to its own constant name.
        /// </summary>
        public const string QuickBooksDesktopTrimField = "QuickBooksDesktopTrimField";
        public const string QuickBooksDistinctionCheck = "QuickBooksDistinctionCheck";
        public const string QuickBooksDisplayNameLastNameFirst = "QuickBooksDisplayNameLastNameFirst";
        /// <summary>
        /// Length values for each Desktop field: full name, company name and address line share 41,
        /// custom fields use 30, names 25, prefix 15 and middle name 5.
        /// </summary>
        public const int QuickBooksDesktopFullNameLength = 41;
        public const int QuickBooksDesktopCompanyNameLength = 41;
        public const int QuickBooksDesktopCustomFieldLength= 30;
        public const int QuickBooksDesktopNameLength = 25;
        public const int QuickBooksDesktopMiddleNameLength = 5;
        public const int QuickBooksDesktopPreFixLength = 15;
        public const int QuickBooksDesktopAddressLineLength = 41;
    }
}
