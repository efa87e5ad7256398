/*
 * Builds a fixed table of the note fields the index knows, once per process in the static
 * constructor. Each entry pairs a field name with an IndexType and an IndexFieldType, and some
 * entries also pass a fourth argument of false. The names come partly from the constants declared
 * here and partly from FieldNames.IndexFields. The list is copied into a dictionary keyed by field
 * name, and GetIndexFieldInfos hands that one shared dictionary to every caller.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.ServerCluster.Index
{
    public class NoteIndexFieldService : IIndexFieldService
    {
        // The note fields besides those FieldNames names, as the search reads them.
        public const string Type = "fType";
        public const string Body = "fBody";
        public const string BinaryContent = "fBinaryContent";
        public const string ContactFirstName = "fContactFirstName";
        public const string ContactLastName = "fContactLastName";
        public const string ContactPhones = "fContactPhones";
        public const string ContactEmails = "fContactEmails";
        public const string ContactPostAddresses = "fContactPostAddresses";
        public const string ContactCompanyName = "fContactCompanyName";
        public const string CreatedBy = "fCreatedBy";
        public const string ModifiedBy = "fModifiedBy";
        /// <summary>
        /// Inside this class, the simple name DateTime resolves to this string constant, not
        /// System.DateTime, so code added here that needs the type must write System.DateTime.
        /// </summary>
        public const string DateTime = "fDateTime";
        public const string LastModified = "fLastModified";
        public const string Relation = "fRelation";

        /// <summary>
        /// This field is set only by the static constructor, so it is complete before any instance
        /// can call GetIndexFieldInfos, and all instances share it.
        /// </summary>
        static readonly IReadOnlyDictionary<string, IndexFieldInfo> indexFields;

        static NoteIndexFieldService()
        {
            // Each entry gives the field name, whether its text is analysed, the value type and
            // whether it is stored. The two date/time fields are not analysed, so they are stored
            // whole rather than split into terms.
            List<IndexFieldInfo> fieldList = new List<IndexFieldInfo>()
            {
                new IndexFieldInfo(FieldNames.IndexFields.Id, IndexType.NotAnalyzed, IndexFieldType.String),
                new IndexFieldInfo(Type, IndexType.NotAnalyzed, IndexFieldType.String),
                new IndexFieldInfo(FieldNames.IndexFields.Subject, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(Body, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(BinaryContent, IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo(ContactFirstName, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(ContactLastName, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(ContactPhones, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(ContactEmails, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(ContactPostAddresses, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(ContactCompanyName, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(CreatedBy, IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo(ModifiedBy, IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo(DateTime, IndexType.NotAnalyzed, IndexFieldType.DateTime),
                new IndexFieldInfo(LastModified, IndexType.NotAnalyzed, IndexFieldType.DateTime),
                new IndexFieldInfo(Relation, IndexType.Analyzed, IndexFieldType.String),
                new IndexFieldInfo(FieldNames.IndexFields.Permission, IndexType.Analyzed, IndexFieldType.String, false),
                new IndexFieldInfo(FieldNames.IndexFields.SearchText, IndexType.Analyzed, IndexFieldType.String, false)
            };

            // The indexer assignment means a repeated name overwrites the earlier entry instead of
            // throwing, which would fail type initialisation. For example, 18 entries with one
            // name repeated give 17 keys, and the later entry wins.
            Dictionary<string, IndexFieldInfo> fieldMap = new Dictionary<string, IndexFieldInfo>();
            foreach (IndexFieldInfo fieldInfo in fieldList)
            {
                fieldMap[fieldInfo.FieldName] = fieldInfo;
            }
            // The field is published only once the map is full.
            indexFields = fieldMap;
        }

        #region IIndexFieldService Members

        /// <summary>
        /// Each call returns the same instance without copying it. Keys use the default string
        /// comparer, so lookups are ordinal and case-sensitive.
        /// </summary>
        public IReadOnlyDictionary<string, IndexFieldInfo> GetIndexFieldInfos()
        {

            return indexFields;
        }

        #endregion
    }
}
