namespace PELDEBEX.Utils.Redemption
{
    /// <summary>
    /// Column names and query parts of the MAPI table queries (Redemption's MAPITable.ExecSQL).
    /// </summary>
    public static class RedemptionConstants
    {
        public const string PR_SUBJECT = "PR_SUBJECT";

        public const string PAC_DavGetLastModified = "DAV:getlastmodified";

        /// <summary>PR_IMPORTANCE: 0 low, 1 normal, 2 high.</summary>
        public const string PAC_Importance = "http://schemas.microsoft.com/mapi/proptag/0x00170003";

        /// <summary>Selects id, modification time and subject of the items that are not hidden (PR_ATTR_HIDDEN).</summary>
        public const string WhereClauseTrashNotEqual = "SELECT PR_ENTRYID, \"" + PAC_DavGetLastModified + "\", " + PR_SUBJECT
            + " FROM Folder WHERE \"http://schemas.microsoft.com/mapi/proptag/0x10F4000B\" <> TRUE";
    }

    /// <summary>
    /// Query parts of the e-mail header query.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// Leaves out tracked voting responses: {0} is the message-flags column, {1} the icon-index
        /// column (0x130: tracked mail).
        /// </summary>
        public const string QueryNonVotingMessagesCondition = "({1} IS NULL OR {1} <> 0x130 OR {0} IS NULL)";
    }
}
