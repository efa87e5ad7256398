using System;
using System.Collections.Generic;
using System.Linq;
using Lucene.Net.Util;

namespace PELDEBEX.ServerCluster.Index
{
    public static partial class IndexUtils
    {
        // The full-precision term of a numeric value as Int32Field, Int64Field, SingleField and
        // DoubleField index it; its bytes are 7-bit, so they pass through a string unchanged.
        private static string IntToPrefixCoded(int value)
        {
            var bytes = new BytesRef(NumericUtils.BUF_SIZE_INT32);
            NumericUtils.Int32ToPrefixCoded(value, 0, bytes);
            return bytes.Utf8ToString();
        }

        private static string LongToPrefixCoded(long value)
        {
            var bytes = new BytesRef(NumericUtils.BUF_SIZE_INT64);
            NumericUtils.Int64ToPrefixCoded(value, 0, bytes);
            return bytes.Utf8ToString();
        }

        private static string FloatToPrefixCoded(float value) => IntToPrefixCoded(NumericUtils.SingleToSortableInt32(value));

        /// <summary>
        /// Adds the fields under the names that an index service writes (the keys) with the names that the search
        /// reads (the values): the id and the dates one exact term each, the dates as dates, the access list and
        /// the full text searched but not stored, the rest stored text; a field that the service already declares under
        /// that name keeps its settings.
        /// </summary>
        public static void AddFields(IDictionary<string, IndexFieldInfo> fields, IEnumerable<KeyValuePair<string, string>> names, params string[] dates)
        {
            foreach (var name in names)
            {
                var date = Array.IndexOf(dates, name.Value) >= 0;
                fields[name.Key] = fields.TryGetValue(name.Key, out var field) ? new IndexFieldInfo(name.Value, field.IndexType, field.FieldType, field.Store)
                    : new IndexFieldInfo(name.Value, date || name.Value == Search.FieldNames.IndexFields.Id ? IndexType.NotAnalyzed : IndexType.Analyzed,
                    date ? IndexFieldType.DateTime : IndexFieldType.String,
                    name.Value != Search.FieldNames.IndexFields.Permission && name.Value != Search.FieldNames.IndexFields.SearchText);
            }
        }

        /// <summary>
        /// The names that a class of field-name constants holds, each under its own name.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Names(Type constants) => constants.GetFields()
            .Select(field => field.GetValue(null) is ExtensionDef.FieldName name ? name.Name : (string)field.GetValue(null))
            .Distinct().Select(name => new KeyValuePair<string, string>(name, name));

        /// <summary>
        /// The names that a class of field-name constants holds, each with "f" and the constant's name.
        /// </summary>
        public static Dictionary<string, string> Prefixed(Type constants) => constants.GetFields().ToDictionary(field => (string)field.GetValue(null), field => "f" + field.Name);

        /// <summary>
        /// A user id as the access fields hold it and the queries match it.
        /// </summary>
        public static string QualifyUserId(Guid userId) => userId.ToString();

        /// <summary>
        /// The user's first and last name, or an empty string for an unknown user.
        /// </summary>
        public static string GetUserName(Guid userId)
        {
            using (var access = PELDEBEX.ServerCluster.Database.Access.NewAccess("index"))
            {
                var user = PELDEBEX.ServerCluster.Entity.UserOps.UserFromUserId(access, userId, true);
                return user == null ? string.Empty : (user.FirstName + " " + user.LastName).Trim();
            }
        }

        /// <summary>
        /// The names one a line, as one field's value.
        /// </summary>
        public static string GetRelatedContactNames(IList<string> names) => string.Join(Environment.NewLine, names);

        /// <summary>
        /// The user id's text as UTF-8 bytes.
        /// </summary>
        public static byte[] GetUtf8_Bytes(Guid userId) => System.Text.Encoding.UTF8.GetBytes(userId.ToString());

        private static string DoubleToPrefixCoded(double value) => LongToPrefixCoded(NumericUtils.DoubleToSortableInt64(value));
    }
}
