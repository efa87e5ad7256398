namespace PELDEBEX.Client.Outlook.Manager
{
    // The agent's route prefix, header-list suffix and query names (the agent's controllers: api/<Entity>/headers?profile&storeId&folderId&modifiedAfter).
    public partial class QueryHelpers
    {
        public const string DEFAULT_URL = "api/";
        public const string API_ALL = "/headers";
        public const string PROFILE = "profile";
        public const string STORE_ID = "storeId";
        public const string FOLDER_ID = "folderId";
        public const string ENTRY_ID = "entryId";
        public const string MODIFIED_AFTER = "modifiedAfter";
        public const string DateTimeRoundtripKind = "o";
    }
}
