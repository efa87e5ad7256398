using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The index's field names and settings that the index services read; the gathering fields are those that
    /// GatheringIndexFieldService declares.
    /// </summary>
    public partial class Constants
    {
        public const string IdIndexField = FieldNames.IndexFields.Id;
        public const string ENTITYID = FieldNames.IndexFields.Id;
        public const string FIELD_NAME = "subject";
        public const string NAME_SORTABLE = "subjectSort";
        public const string FIELD_DATE = "expectedDate";
        public const string FIELD_VENUE = "venue";
        public const string FIELD_CREATEDON = "createdOn";
        public const string FIELD_OWNER = "createdBy";
        public const string FIELD_PERMISSION = "permission";
        public const string FIELD_TEXT = "contentForFullText";
        /// <summary>Between the user ids of an access field.</summary>
        public const char Seperator = ' ';
    }

    /// <summary>
    /// The folder, under the program's working folder, that holds one index folder per category.
    /// </summary>
    public static class DirectoryConstants
    {
        public const string IndexRootDirectory = "Index";
    }
}
