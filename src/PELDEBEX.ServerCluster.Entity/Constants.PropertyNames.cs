namespace PELDEBEX.ServerCluster.Entity
{
    public partial class Constants
    {
        /// <summary>
        /// Names of the audit properties that the entity listener stamps in the persister state.
        /// </summary>
        public static class PropertyNames
        {
            public const string CreatedBy = nameof(CreatedBy);
            public const string CreatedOn = nameof(CreatedOn);
            public const string ModifiedBy = nameof(ModifiedBy);
            public const string ModifiedOn = nameof(ModifiedOn);
            public const string OwnerId = nameof(OwnerId);
            public const string Extension = nameof(Extension);
            public const string IndexStatus = nameof(IndexStatus);
            public const string Timestamp = nameof(Timestamp);
            public const string Version = nameof(Version);
        }

        /// <summary>
        /// Names of the call headers that change how the entity listener stamps a write; the writer is the
        /// signed-in user whom the authentication puts in the call's headers.
        /// </summary>
        public static class ContextHeaders
        {
            public const string ForceMode = nameof(ForceMode);
            public const string ModifyBy = Utils.Common.ContextHeader.UserIdHeaderName;
            public const string ModifyByPELDEBEX = nameof(ModifyByPELDEBEX);
        }
    }
}
