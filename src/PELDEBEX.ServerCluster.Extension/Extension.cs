namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>
    /// Keys of the built-in values in an extension's field dictionary.
    /// </summary>
    public static class Extension
    {
        public const string KEY_ID = "Id";
        public const string KEY_IS_REMOVED = "IsRemoved";
        public const string KEY_VERSION = "Version";
        public const string KEY_TIMESTAMP = "Timestamp";
        public const string KEY_OBJECT_NAME = "ObjectName";
    }

    /// <summary>
    /// Keys of the extra fields that the server itself reads.
    /// </summary>
    public static class UserExtensionKeys
    {
        /// <summary>The contact's company group, which picks the type of the projects made for the contact.</summary>
        public const string CONTACT_COMPANY_ENTITY_GROUP = "CONTACT_COMPANY_ENTITY_GROUP";
    }
}
