/*
 * Builds Lucene queries for the search index and the text written into its fields. The two public
 * GetQuery overloads always require the allowed_users term for the calling user. They then add
 * keyword wildcards or a tree of Condition objects, which the private overloads turn into term,
 * wildcard, range or exclusion queries. A condition or group that yields nothing returns null and
 * is left out of the parent query. GetDateRangeQuery adds a UTC time window on a timestamp field
 * chosen by result type. The other helpers map data types to index settings and join address,
 * phone, email, group, tag and relation values into newline-separated strings, opening a
 * short-lived "Default" accessor where the database is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Lucene.Net.Search;
using Lucene.Net.Index;
using Lucene.Net.Util;
using Lucene.Net.Documents;

namespace PELDEBEX.ServerCluster.Index
{
    public static partial class IndexUtils
    {
        /// <summary>
        /// Maps a column data type to the kind of index field that stores it. Several types share
        /// one kind: Int16 and Int32 both become Int, Decimal and Double both become Double, and
        /// DateTime and UtcDateTime both become DateTime. Any type without a case, String included,
        /// falls to the default and becomes String.
        /// </summary>
        public static IndexFieldType GetIndexFieldType(DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Int16:
                case DataType.Int32:
                    return IndexFieldType.Int;
                case DataType.Int64:
                    return IndexFieldType.Long;
                case DataType.Single:
                    return IndexFieldType.Float;
                case DataType.Decimal:
                case DataType.Double:
                    return IndexFieldType.Double;
                case DataType.Date:
                    return IndexFieldType.Date;
                case DataType.Time:
                    return IndexFieldType.Time;
                case DataType.DateTime:
                case DataType.UtcDateTime:
                    return IndexFieldType.DateTime;
                case DataType.Combo:
                    return IndexFieldType.Combo;
                default:
                    return IndexFieldType.String;
            }
        }

        public static IndexType GetIndexType(DataType dataType)
        {
            // Only String and AnsiString go through the analyzer. All other types are indexed as
            // single untokenized terms.
            if (dataType == DataType.String || dataType == DataType.AnsiString)
                return IndexType.Analyzed;
            else
                return IndexType.NotAnalyzed;
        }

        /// <summary>
        /// Loads every relation stored for the item and returns one "LeftType_LeftId" line per
        /// relation, each ending in a newline. An item with no relations gives an empty string. The
        /// accessor is disposed before the method returns.
        /// </summary>
        public static string GetRelations(ItemType itemType, Guid itemId)
        {
            var sb = new StringBuilder();
            using (var accessor = Access.NewAccess("Default"))
            {
                foreach (var relation in ItemRelationOps.LoadAll(accessor, itemType, itemId))
                {
                    sb.AppendLine(string.Format("{0}_{1}", relation.LeftType, relation.LeftId));         
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same as the single-result overload, but also returns a new Entity for each relation's
        /// left side, in the same order as the text lines. The out list is assigned before the
        /// database is opened, so it is always non-null, even when no relations are found.
        /// </summary>
        public static string GetRelations(ItemType itemType, Guid itemId, out IList<Object.Entity> entities)
        {
            var sb = new StringBuilder();
            entities = new List<Object.Entity>();
            using (var accessor = Access.NewAccess("Default"))
            {
                foreach (var relation in ItemRelationOps.LoadAll(accessor, itemType, itemId))
                {
                    sb.AppendLine(string.Format("{0}_{1}", relation.LeftType, relation.LeftId));
                    entities.Add(new Object.Entity(relation.LeftType, relation.LeftId));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a keyword search limited to documents whose allowed_users field holds this user's
        /// id. Every keyword is a MUST clause, so a hit needs all of them in search_content, each
        /// as a substring wildcard. With an empty keyword list, only the user restriction remains
        /// and every document the user may see matches.
        /// </summary>
        public static Query GetQuery(Guid userId, IList<string> keyWords)
        {
            var query = new BooleanQuery()
            {
                { new TermQuery(new Term("allowed_users", userId.ToString())), Occur.MUST }
            };

            foreach (var keyWord in keyWords)
            {
                var query1 = new WildcardQuery(new Term("search_content", FormatSearchString(keyWord)));
                query.Add(query1, Occur.MUST);
            }

            return query;
        }

        /// <summary>
        /// Builds a search from a condition tree, again limited by the allowed_users term. A group
        /// condition goes to the group builder and a plain one to the single-condition builder.
        /// When either returns null, only the user restriction is added, so the query matches
        /// everything the user may see.
        /// </summary>
        public static Query GetQuery(Guid userId, Condition condition, IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos)
        {
            var query = new BooleanQuery()
            {
                { new TermQuery(new Term("allowed_users", userId.ToString())), Occur.MUST }
            };

            // Either branch can return null: a group with no usable members, or an operator with
            // no case.
            var conditionQuery = condition.IsGroupCondition ? GetQuery(condition.GroupOperator, condition.GroupConditions, indexFieldInfos) : GetQuery(condition, indexFieldInfos);
            if (conditionQuery != null)
                query.Add(conditionQuery, Occur.MUST);

            return query;
        }

        /// <summary>
        /// Combines the conditions of one group with the group's operator, recursing into nested
        /// groups. Or gives SHOULD clauses, so a Lucene BooleanQuery made only of SHOULD clauses
        /// matches a document that meets at least one of them. Any other operator gives MUST.
        /// Returns null when no member produced a query, so an empty or all-null group adds no
        /// clause to its parent.
        /// </summary>
        private static Query GetQuery(BinaryOperator groupOperator, IEnumerable<Condition> groupConditions, IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos)
        {
            var query = new BooleanQuery();
            var occur = GetOccur(groupOperator);
            var hasConditions = false;
            foreach (var condition in groupConditions)
            {
                // A nested group is built recursively and added as a single clause of this group.
                if (condition.IsGroupCondition)
                {
                    var conditionQuery = GetQuery(condition.GroupOperator, condition.GroupConditions, indexFieldInfos);
                    if (conditionQuery != null)
                    {
                        query.Add(conditionQuery, occur);
                        hasConditions = true;
                    }

                    occur = GetOccur(groupOperator);
                }

                // Each condition, including a group already handled above, is also passed to the
                // single-condition builder. Conditions that give no query are skipped without
                // setting hasConditions.
                var query1 = GetQuery(condition, indexFieldInfos);
                if (query1 == null) continue;
                hasConditions = true;
                query.Add(query1, occur);
            }

            if (!hasConditions)
                return null;

            return query;
        }

        /// <summary>
        /// Only BinaryOperator.Or gives SHOULD. Every other operator gives MUST.
        /// </summary>
        private static Occur GetOccur(BinaryOperator groupOperator)
        {
            if (groupOperator == BinaryOperator.Or)
                return Occur.SHOULD;

            return Occur.MUST;
        }

        /// <summary>
        /// Turns one condition into a query, choosing the builder by operator. Contain ignores
        /// Value and matches a "relation" term made of the lowercased ValueType and ValueId. This
        /// has the same "type_id" shape as the lines GetRelations builds. Every other operator
        /// needs a non-null Value. A null Value, or an operator without a case, returns null.
        /// </summary>
        private static Query GetQuery(Condition condition, IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos)
        {
            Query query = null;
            if (condition.Operator != RelationalOperator.Contain && condition.Value != null)
            {
                switch (condition.Operator)
                {
                    // Both text operators split the value into pieces before matching. BeginWith
                    // requires every piece, as a substring wildcard, through the inclusive
                    // builder. EndWith excludes documents containing any piece, through
                    // GetNotMatchQuery.
                    case RelationalOperator.BeginWith:
                        query = GetQuery(condition.Field, condition.Value.ToString());
                        break;
                    case RelationalOperator.EndWith:
                        query = GetNotMatchQuery(condition.Field, condition.Value.ToString());
                        break;
                    case RelationalOperator.Equal:
                        query = GetQuery(condition.Field, condition.Value, indexFieldInfos);
                        break;
                    case RelationalOperator.UnEqual:
                        query = GetUnEqualQuery(condition.Field, condition.Value, indexFieldInfos);
                        break;
                    // Open-ended ranges pass null for the missing bound. Less and LessEqual differ
                    // only in includeUpper. Less gives includeLower true, but it has no effect on
                    // the open lower end.
                    case RelationalOperator.Less:
                        query = GetQuery(condition.Field, null, condition.Value, true, false);
                        break;
                    case RelationalOperator.LessEqual:
                        query = GetQuery(condition.Field, null, condition.Value, true, true);
                        break;
                    // Greater passes includeLower false, so a document equal to Value is not
                    // matched. GreaterEqual passes true.
                    case RelationalOperator.Greater:
                        query = GetQuery(condition.Field, condition.Value, null, false, true);
                        break;
                    case RelationalOperator.GreaterEqual:
                        query = GetQuery(condition.Field, condition.Value, null, true, true);
                        break;
                }
            }

            if (condition.Operator == RelationalOperator.Contain)
            {
                // The enum name is lowercased before it goes into the term, so the term is
                // compared in lower case.
                var itemType = condition.ValueType.ToString().ToLower();
                query = new TermQuery(new Term("relation", string.Format("{0}_{1}", itemType, condition.ValueId)));
            }

            return query;
        }

        /// <summary>
        /// Returns a date filter for the result type's timestamp field, or null when the type has
        /// no field or the range is None. Most types use last_modified_time. Phone, Ticket,
        /// TicketReply and Opportunity use their own fields. All bounds are computed from the
        /// current UTC date at midnight.
        /// </summary>
        public static Query GetDateRangeQuery(ResultType type, SearchOptions searchOptions)
        {
            string field;
            switch (type)
            {
                case ResultType.EmodelItem:
                    field = "last_modified_time";
                    break;
                case ResultType.Entity:
                    field = "last_modified_time";
                    break;
                case ResultType.Contact:
                    field = "last_modified_time";
                    break;
                case ResultType.Company:
                    field = "last_modified_time";
                    break;
                case ResultType.Document:
                    field = "last_modified_time";
                    break;
                case ResultType.Task:
                    field = "last_modified_time";
                    break;
                case ResultType.Activity:
                    field = "last_modified_time";
                    break;
                case ResultType.Phone:
                    field = "phone_last_call_time";
                    break;
                case ResultType.Ticket:
                    field = "ticket_last_modified_time";
                    break;
                case ResultType.Opportunity:
                    field = "opp_last_modified_time";
                    break;
                case ResultType.SalesOrder:
                    field = "last_modified_time";
                    break;
                case ResultType.SMS:
                    field = "last_modified_time";
                    break;
                case ResultType.TicketReply:
                    field = "ticket_last_modified_time";
                    break;
                case ResultType.Waybill:
                    field = "last_modified_time";
                    break;
                default:
                    field = null;
                    break;
            }

            if (field == null)
                return null;

            // Weeks start on Sunday because DayOfWeek counts Sunday as 0. On a Wednesday,
            // dayOfWeek is 3, so CurrentWeek starts three days back on Sunday. LastWeek runs from
            // the Sunday before that up to that Sunday.
            DateTime from;
            DateTime to;
            var dayOfWeek = (int) DateTime.UtcNow.Date.DayOfWeek;
            // currentDay is the day of the month. On the 15th, AddDays(-15 + 1) steps back 14 days
            // to the 1st of the month, which both month cases use.
            var currentDay = DateTime.UtcNow.Day;
            switch (searchOptions.DateRange)
            {
                case DateRange.None:
                    return null;
                case DateRange.Today:
                    // Each "current" range ends at midnight tomorrow. The final query excludes its
                    // upper bound, so today is fully covered and nothing from tomorrow is
                    // included.
                    from = DateTime.UtcNow.Date;
                    to = from.AddDays(1);
                    break;
                case DateRange.Yesterday:
                    from = DateTime.UtcNow.Date.AddDays(-1);
                    to = from.AddDays(1);
                    break;
                case DateRange.CurrentWeek:
                    from = DateTime.UtcNow.Date.AddDays(-dayOfWeek);
                    to = DateTime.UtcNow.Date.AddDays(1);
                    break;
                case DateRange.LastWeek:
                    from = DateTime.UtcNow.Date.AddDays(-dayOfWeek - 7);
                    to = DateTime.UtcNow.Date.AddDays(-dayOfWeek);
                    break;
                case DateRange.CurrentMonth:
                    from = DateTime.UtcNow.Date.AddDays(-currentDay + 1);
                    to = DateTime.UtcNow.Date.AddDays(1);
                    break;
                case DateRange.LastMonth:
                    // LastMonth runs from the 1st of the previous month up to the 1st of this
                    // month. Moving back from the 1st with AddMonths avoids day-of-month clamping.
                    from = DateTime.UtcNow.Date.AddDays(-currentDay + 1).AddMonths(-1);
                    to = DateTime.UtcNow.Date.AddDays(-currentDay + 1);
                    break;
                case DateRange.CurrentYear:
                    from = new DateTime(DateTime.UtcNow.Year, 1, 1);
                    to = DateTime.UtcNow.Date.AddDays(1);
                    break;
                case DateRange.LastYear:
                    from = new DateTime(DateTime.UtcNow.Year - 1, 1, 1);
                    to = new DateTime(DateTime.UtcNow.Year, 1, 1);
                    break;
                case DateRange.LastXDays:
                    // LastXDays counts today as one of the days. With LastNumberOfDays = 7, the
                    // range starts 6 days ago and ends at midnight tomorrow, which is 7 calendar
                    // days.
                    from = DateTime.UtcNow.Date.AddDays(-searchOptions.LastNumberOfDays + 1);
                    to = DateTime.UtcNow.Date.AddDays(1);
                    break;
                default:
                    // A DateRange value without a case throws instead of returning a filter.
                    throw new ArgumentOutOfRangeException();
            }

            // The lower bound is inclusive and the upper bound exclusive, so neighbouring ranges
            // such as LastWeek and CurrentWeek do not overlap.
            return GetQuery(field, from, to, true, false);
        }

        /// <summary>
        /// Builds a range query whose kind comes from the runtime type of whichever bound is not
        /// null, so at least one bound must be non-null. A null bound becomes the type's minimum or
        /// maximum for numbers and dates. For strings it is passed as null, which leaves that end
        /// of the term range open.
        /// </summary>
        private static Query GetQuery(string field, object from, object to, bool includeLower, bool includeUpper)
        {
            var type = from == null ? to.GetType() : from.GetType();
            Query query;
            if (type == typeof(int))
            {
                // Each numeric branch casts both bounds to the detected type, so both bounds must
                // have the same boxed type.
                query = NumericRangeQuery.NewInt32Range(field, from == null ? int.MinValue : (int) from, to == null ? int.MaxValue : (int) to, includeLower, includeUpper);
            }
            else if (type == typeof(long))
            {
                query = NumericRangeQuery.NewInt64Range(field, from == null ? long.MinValue : (long) from, to == null ? long.MaxValue : (long) to, includeLower, includeUpper);
            }
            else if (type == typeof(float))
            {
                query = NumericRangeQuery.NewSingleRange(field, from == null ? float.MinValue : (float) from, to == null ? float.MaxValue : (float) to, includeLower, includeUpper);
            }
            else if (type == typeof(double))
            {
                query = NumericRangeQuery.NewDoubleRange(field, from == null ? double.MinValue : (double) from, to == null ? double.MaxValue : (double) to, includeLower, includeUpper);
            }
            else if (type == typeof(DateTime))
            {
                // Dates are compared as DateTools strings at millisecond resolution, the same form
                // the exact-match builders use.
                var fromDateString = DateTools.DateToString(from == null ? DateTime.MinValue : (DateTime)from, DateResolution.MILLISECOND);
                var toDateString = DateTools.DateToString(to == null ? DateTime.MaxValue : (DateTime)to, DateResolution.MILLISECOND);
                query = TermRangeQuery.NewStringRange(field, fromDateString, toDateString, includeLower, includeUpper);
            }
            else
            {
                // Any other type is compared as lowercased text by its ToString value.
                query = TermRangeQuery.NewStringRange(field, from == null ? null : from.ToString().ToLower(), to == null ? null : to.ToString().ToLower(), includeLower, includeUpper);
            }

            return query;
        }

        /// <summary>
        /// Builds an exact-match term for one value. Numbers are encoded by the matching
        /// prefix-coding helper and dates by DateTools, not by ToString. Text keeps its case on
        /// fields recorded as NotAnalyzed. It is lowercased on analyzed fields and on fields
        /// missing from indexFieldInfos.
        /// </summary>
        private static Query GetQuery(string field, object value, IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos)
        {
            var type = value.GetType();
            string s;
            if (type == typeof(int))
            {
                s = IntToPrefixCoded((int) value);
            }
            else if (type == typeof(long))
            {
                s = LongToPrefixCoded((long) value);
            }
            else if (type == typeof(float))
            {
                s = FloatToPrefixCoded((float) value);
            }
            else if (type == typeof(double))
            {
                s = DoubleToPrefixCoded((double) value);
            }
            else if (type == typeof(DateTime))
            {
                s = DateTools.DateToString((DateTime) value, DateResolution.MILLISECOND);
            }
            else
            {
                IndexFieldInfo indexFieldInfo;
                if (indexFieldInfos.TryGetValue(field, out indexFieldInfo))
                {
                    if (indexFieldInfo.IndexType == IndexType.Analyzed)
                    {
                        s = value.ToString().ToLower();
                    }
                    else
                    {
                        s = value.ToString();
                    }
                }
                else
                {
                    s = value.ToString().ToLower();
                }
            }
            return new TermQuery(new Term(field, s));
        }

        /// <summary>
        /// Matches every document except those with the exact term for value. The MatchAllDocsQuery
        /// clause gives the MUST_NOT clause a set to exclude from. The term is encoded by the same
        /// rules as the exact-match builder.
        /// </summary>
        private static Query GetUnEqualQuery(string field, object value, IReadOnlyDictionary<string, IndexFieldInfo> indexFieldInfos)
        {
            var query = new BooleanQuery();
            query.Add(new MatchAllDocsQuery(), Occur.MUST);

            var type = value.GetType();
            string s;
            if (type == typeof(int))
            {
                s = IntToPrefixCoded((int)value);
            }
            else if (type == typeof(long))
            {
                s = LongToPrefixCoded((long)value);
            }
            else if (type == typeof(float))
            {
                s = FloatToPrefixCoded((float)value);
            }
            else if (type == typeof(double))
            {
                s = DoubleToPrefixCoded((double)value);
            }
            else if (type == typeof(DateTime))
            {
                s = DateTools.DateToString((DateTime)value, DateResolution.MILLISECOND);
            }
            else
            {
                IndexFieldInfo indexFieldInfo;
                if (indexFieldInfos.TryGetValue(field, out indexFieldInfo))
                {
                    if (indexFieldInfo.IndexType == IndexType.Analyzed)
                    {
                        s = value.ToString().ToLower();
                    }
                    else
                    {
                        s = value.ToString();
                    }
                }
                else
                {
                    s = value.ToString().ToLower();
                }
            }
            query.Add(new TermQuery(new Term(field, s)), Occur.MUST_NOT);
            return query;
        }

        /// <summary>
        /// Splits the text at spaces and punctuation and passes the pieces through
        /// SplitWithOtherLetter. Every non-blank piece must then appear as a substring wildcard.
        /// For example, "foo-bar" gives the required terms "*foo*" and "*bar*". Blank input, or
        /// input that is only separators, returns null so the caller adds no clause.
        /// </summary>
        private static Query GetQuery(string field, string value)
        {
            var query = new BooleanQuery();

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
                return null;
            var separateChars = new[] {
                                        ' ',
                                        '~',
                                        '`',
                                        '!',
                                        '@',
                                        '#',
                                        '$',
                                        '%',
                                        '^',
                                        '&',
                                        '*',
                                        '(',
                                        ')',
                                        '-',
                                        '_',
                                        '+',
                                        '=',
                                        '{',
                                        '}',
                                        '[',
                                        ']',
                                        '|',
                                        '\\',
                                        ':',
                                        ';',
                                        '\'',
                                        '"',
                                        ',',
                                        '.',
                                        '<',
                                        '>',
                                        '/',
                                        '?'
                                    };
            var values = new List<string>(value.Split(separateChars)).SplitWithOtherLetter();
            var hasFields = false;
            foreach (var str in values)
            {
                if (string.IsNullOrEmpty(str.Trim())) continue;

                var query1 = new WildcardQuery(new Term(field, FormatSearchString(str)));
                query.Add(query1, Occur.MUST);
                hasFields = true;
            }

            if (!hasFields)
                return null;

            return query;
        }

        /// <summary>
        /// Uses the same splitting as the inclusive builder, but each piece becomes a MUST_NOT
        /// clause under a match-all clause. A document is kept only if it contains none of the
        /// pieces. Blank input, or input with no non-blank pieces, returns null.
        /// </summary>
        private static Query GetNotMatchQuery(string field, string value)
        {
            var query = new BooleanQuery();
            query.Add(new MatchAllDocsQuery(), Occur.MUST);

            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(value.Trim()))
                return null;
            var separateChars = new[] {
                                        ' ',
                                        '~',
                                        '`',
                                        '!',
                                        '@',
                                        '#',
                                        '$',
                                        '%',
                                        '^',
                                        '&',
                                        '*',
                                        '(',
                                        ')',
                                        '-',
                                        '_',
                                        '+',
                                        '=',
                                        '{',
                                        '}',
                                        '[',
                                        ']',
                                        '|',
                                        '\\',
                                        ':',
                                        ';',
                                        '\'',
                                        '"',
                                        ',',
                                        '.',
                                        '<',
                                        '>',
                                        '/',
                                        '?'
                                    };
            var values = new List<string>(value.Split(separateChars)).SplitWithOtherLetter();
            var hasFields = false;
            foreach (var str in values)
            {
                if (string.IsNullOrEmpty(str.Trim())) continue;

                var query1 = new WildcardQuery(new Term(field, FormatSearchString(str)));
                query.Add(query1, Occur.MUST_NOT);
                hasFields = true;
            }

            if (!hasFields)
                return null;

            return query;
        }

        /// <summary>
        /// Turns a search string into a lowercase contains-wildcard. Spaces and asterisks are
        /// trimmed from both ends, and inner asterisks become spaces so the caller cannot add extra
        /// wildcards. For example, " *Ab*c " gives "*ab c*". A null argument throws.
        /// </summary>
        public static string FormatSearchString(string searchString)
        {
            return string.Format("*{0}*", searchString.Trim(' ', '*').Replace('*', ' ').ToLower());
        }

        /// <summary>
        /// This address helper and the similar ones below write one line per item, in input order.
        /// An item with a null value still adds an empty line, because AppendLine with null writes
        /// only the newline. An empty collection gives an empty string.
        /// </summary>
        public static string GetZipCode(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Zip);
            }
            return sb.ToString();
        }

        public static string GetCountry(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Country);
            }
            return sb.ToString();
        }

        public static string GetState(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Region);
            }
            return sb.ToString();
        }

        public static string GetCity(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.City);
            }
            return sb.ToString();
        }

        public static string GetStreet1(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Street1);
            }
            return sb.ToString();
        }

        public static string GetStreet2(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Street2);
            }
            return sb.ToString();
        }

        public static string GetStreet3(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Street3);
            }
            return sb.ToString();
        }

        public static string GetStreet4(IEnumerable<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Street4);
            }
            return sb.ToString();
        }

        public static string GetExtension(IEnumerable<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.Extension);
            }
            return sb.ToString();
        }

        public static string GetNumber(IEnumerable<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.LocalNumber);
            }
            return sb.ToString();
        }

        public static string GetAreaCode(IEnumerable<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.AreaCode);
            }
            return sb.ToString();
        }

        public static string GetCountryCode(IEnumerable<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.CountryCode);
            }
            return sb.ToString();
        }

        public static string GetEmailAddressLabels(IEnumerable<EmailAddress> emailAddresses)
        {
            var sb = new StringBuilder();
            foreach (var emailAddress in emailAddresses)
            {
                sb.AppendLine(emailAddress.Label);
            }
            return sb.ToString();
        }

        public static string GetEmailAddresses(IEnumerable<EmailAddress> emailAddresses)
        {
            var sb = new StringBuilder();
            foreach (var emailAddress in emailAddresses)
            {
                sb.AppendLine(emailAddress.Email);
            }
            return sb.ToString();
        }

        public static string GetPhoneNumberLabels(IList<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.Label);
            }
            return sb.ToString();
        }

        /// <summary>
        /// FullNumber is stored with all spaces removed. A null FullNumber throws.
        /// </summary>
        public static string GetPhoneNumbers(IList<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.AppendLine(phoneNumber.FullNumber.Replace(" ", string.Empty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins the numbers' ToString values with ", ". The trailing separator is cut by taking
        /// all but the last two characters. Two numbers A and B give "A, B", and an empty list
        /// gives an empty string.
        /// </summary>
        public static string GetFormattedPhoneNumbers(IList<PhoneNumber> phoneNumbers)
        {
            var sb = new StringBuilder();
            foreach (var phoneNumber in phoneNumbers)
            {
                sb.Append(phoneNumber);
                sb.Append(", ");
            }

            if (sb.Length > 0)
                return sb.ToString(0, sb.Length - 2);

            return string.Empty;
        }

        public static string GetPostAddressLabels(IList<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.Label);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each address is written by its own ToString, one per line.
        /// </summary>
        public static string GetPostAddresses(IList<PostAddress> postAddresses)
        {
            var sb = new StringBuilder();
            foreach (var postAddress in postAddresses)
            {
                sb.AppendLine(postAddress.ToString());
            }
            return sb.ToString();
        }

        internal static string GetGroups(IList<string> groups)
        {
            var sb = new StringBuilder();
            foreach (var @group in groups)
            {
                sb.AppendLine(@group);
            }
            return sb.ToString();
        }

        internal static string GetTags(IList<string> tags)
        {
            var sb = new StringBuilder();
            foreach (var tag in tags)
            {
                sb.AppendLine(tag);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the owner's first and last names joined by a single space, or an empty string
        /// when no user is found for the id. The accessor is disposed before the method returns.
        /// </summary>
        internal static string GetOwnerName(Guid ownerId)
        {
            using (var accessor = Access.NewAccess("Default"))
            {
                var user = UserOps.UserFromUserId(accessor, ownerId, true);
                return user != null ? user.FirstName + " " + user.LastName : string.Empty;
            }
        }
    }
}
