using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The roster index's field names, after FieldNames: the id, access list and full text as the
    /// queries name them, the rest "f" and the field's name.
    /// </summary>
    public static class RosterIndexFields
    {
        public const string ID = FieldNames.IndexFields.Id;
        public const string Permission = FieldNames.IndexFields.Permission;
        public const string Keyword = FieldNames.IndexFields.SearchText;
        public const string Name = "fName";
        public const string NameForSort = "fNameForSort";
        public const string Owner = "fOwner";
        public const string CreatedOn = "fCreatedOn";
        public const string ModifiedOn = "fModifiedOn";
    }

    /// <summary>
    /// The roster member and scan indexes' field names, after FieldNames.
    /// </summary>
    public static class IndexFieldNames
    {
        public const string ID = FieldNames.IndexFields.Id;
        public const string ALL_TEXT = FieldNames.IndexFields.SearchText;
        public const string ENTITY_ID = "fEntityId";
        public const string ENTITY_TYPE = "fEntityType";
        public const string ROSTER_ID = "fRosterId";
        public const string TITLE = "fTitle";
        public const string FIRST_NAME = "fFirstName";
        public const string MIDDLE_NAME = "fMiddleName";
        public const string LAST_NAME = "fLastName";
        public const string LAST_NAME_IIVE_INSENSITVE = "fLastNameLower";
        public const string FULL_NAME = "fFullName";
        public const string COMPANY_NAME = "fCompanyName";
        public const string COMPANY_NAME_IIVE_INSENSITVE = "fCompanyNameLower";
        public const string COMMENT = "fComment";
        public const string COMMENTS = "fComments";
        public const string POST_ADDRESS = "fPostAddress";
        public const string POST_ADDRESS_LABEL = "fPostAddressLabel";
        public const string FILE_NAME = "fFileName";
        public const string FILE_EXTENSION_NAME = "fFileExtensionName";
        public const string FILE_SIZE = "fFileSize";
        public const string FILE_TYPE = "fFileType";
        public const string UPLOAD_TIME = "fUploadTime";
    }
}
