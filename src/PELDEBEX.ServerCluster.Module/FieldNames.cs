/*
 * Holds the index field names as string constants, split into a general group and a group for
 * documents. Lucene matches field names exactly and by case, so a changed value leaves anything
 * indexed under the old name unreachable by queries built from the new one until it is indexed
 * again.
 */
namespace PELDEBEX.ServerCluster.Search
{
    /// <summary>
    /// The Lucene field names the index services write and SearchService reads: "f" and the
    /// field's name, except for the user access list and the full-text content, which the queries
    /// name as written here.
    /// </summary>
    public static class FieldNames
    {
        /// <summary>
        /// Fields of several item kinds share this one class, so every value here must be unique:
        /// two constants with the same string would write into, and search, the same Lucene field.
        /// </summary>
        public static class IndexFields
        {
            public const string Id = "fId";
            public const string Permission = "allowed_users";
            public const string SearchText = "search_content";
            public const string AllDay = "fAllDay";
            public const string BulkEmailEntityId = "fBulkEmailEntityId";
            public const string BulkEmailEntityType = "fBulkEmailEntityType";
            public const string BulkEmailLabel = "fBulkEmailLabel";
            public const string CalendarType = "fCalendarType";
            public const string Categories = "fCategories";
            public const string Comment = "fComment";
            public const string CreatedOn = "fCreatedOn";
            public const string EmailId = "fEmailId";
            public const string EndTime = "fEndTime";
            public const string EntityId = "fEntityId";
            public const string EntityType = "fEntityType";
            public const string Figures = "fFigures";
            public const string IsRead = "fIsRead";
            public const string IsReply = "fIsReply";
            public const string IsSendOut = "fIsSendOut";
            public const string Location = "fLocation";
            public const string MeetingStatus = "fMeetingStatus";
            public const string ModifiedOn = "fModifiedOn";
            public const string Organizer = "fOrganizer";
            public const string OwnerId = "fOwnerId";
            public const string Participants = "fParticipants";
            public const string StartTime = "fStartTime";
            public const string Subject = "fSubject";
            /// <summary>
            /// Kept apart from Subject, so sorting and matching on the subject use two different
            /// Lucene fields.
            /// </summary>
            public const string SubjectSort = "fSubjectSort";
            public const string Timestamp = "fTimestamp";
            public const string VisualLabelId = "fVisualLabelId";
            public const string Name = "fName";
            public const string Extension = "fExtension";
            public const string VersionLabel = "fVersionLabel";
            public const string Size = "fSize";
            public const string Date = "fDate";
            public const string DateCreated = "fDateCreated";
            public const string LastModified = "fLastModified";
            public const string Content = "fContent";
            public const string Relations = "fRelations";
            /// <summary>
            /// The value follows the "f" pattern even though the constant's name, unlike the
            /// others, ends in Field.
            /// </summary>
            public const string SuggestionField = "fSuggestion";
        }

        /// <summary>
        /// Author and LastCheckIn are kept apart from IndexFields, but their values use the same
        /// "f" prefix and must not clash with any value there either.
        /// </summary>
        public static class DocumentFields
        {
            public const string Author = "fAuthor";
            public const string LastCheckIn = "fLastCheckIn";
        }
    }
}
