/*
 * Collects MAPI property schema names and access-flag bit values as constants shared by the
 * Redemption-based Outlook code.
 */
namespace PELDEBEX.Utils.Redemption
{
    public static class MAPIConstants
    {

        //https://msdn.microsoft.com/en-us/library/office/ff861079.aspx
        public const string PR_INTERNET_MESSAGE_ID_W =
            "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        public const string PR_LONGTERM_ENTRYID_FROM_TABLE =
            "http://schemas.microsoft.com/mapi/proptag/0x66700102";

        public const string PR_PARENT_ENTRY_ID =
            "http://schemas.microsoft.com/mapi/proptag/0xe090102";

    public const string PR_STORE_ENTRY_ID = "http://schemas.microsoft.com/mapi/proptag/0xffb0102";

        public const string PR_LAST_MODIFICATION_TIME =
            "http://schemas.microsoft.com/mapi/proptag/0x30080040";

        public const string PR_TASK_PRIORITY =
            "http://schemas.microsoft.com/mapi/proptag/0x00260003";

        /// <summary>
        /// Built from a property-set GUID plus a hex id under the mapi/id path, unlike the proptag
        /// entries above.
        /// </summary>
        public const string PR_Header_Message =
            "http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/85780003";

        /// <summary>
        /// Each flag here is a separate bit, so several can be joined with bitwise OR into one
        /// access mask.
        /// </summary>
        public const ulong MAPI_BEST_ACCESS = 0x00000010;
        public const ulong MAPI_NO_CACHE = 0x00000200;
        public const ulong MAPI_MODIFY = 0x00000001;
        public const ulong MDB_ONLINE = 0x00000100;

    }
}
