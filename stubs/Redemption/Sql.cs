// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: the SQL that MAPITable.ExecSQL runs over a folder's items:
//   SELECT col, ... FROM any [WHERE cond] [ORDER BY col [ASC|DESC]]
// where cond combines AND, OR, NOT, parentheses, = <> < <= > >=, LIKE '%x_', IS [NOT] NULL. A column
// is a MAPI tag name (PR_SUBJECT), a DASL name (urn:schemas:..., "http://schemas.microsoft.com/...")
// or an item property name ("FirstName"), bare or in double quotes. A literal is 'text', a number
// (also 0x hex) or TRUE/FALSE; 'text' compared with a date column is read as a date in this
// machine's culture. A missing value is NULL: it matches only <> and IS NULL. Each row also carries
// PR_ENTRYID, PR_STORE_ENTRYID and PR_RECORD_KEY (the item's folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Redemption
{
    /// <summary>
    /// Parse splits the SQL into tokens with one regex and walks them with a cursor (Next, Accept,
    /// Expect), building the WHERE clause by recursive descent (Or over And over Not) into one
    /// predicate closure over item, store id and folder id. Run filters the items with that
    /// predicate and, when there is an ORDER BY, sorts them with Compare. It then builds one
    /// case-insensitive row per item. Value resolves every column through the Aliases table, and
    /// reads Start and End from the stored StartUTC and EndUTC values, returning them in local
    /// time.
    /// </summary>
    internal class SqlQuery
    {
        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["PR_ENTRYID"] = "EntryID",
            ["PR_STORE_ENTRYID"] = "StoreID",
            ["PR_PARENT_ENTRYID"] = "FolderID",
            ["PR_RECORD_KEY"] = "FolderID",
            ["PR_LAST_MODIFICATION_TIME"] = "LastModificationTime",
            ["MAPI:PR_LAST_MODIFICATION_TIME"] = "LastModificationTime",
            ["DAV:getlastmodified"] = "LastModificationTime",
            ["http://schemas.microsoft.com/mapi/proptag/0x30080040"] = "LastModificationTime",
            ["PR_SUBJECT"] = "Subject",
            ["urn:schemas:httpmail:subject"] = "Subject",
            ["PR_MESSAGE_CLASS"] = "MessageClass",
            ["PR_MESSAGE_ID"] = "InternetMessageID",
            ["PR_INTERNET_MESSAGE_ID"] = "InternetMessageID",
            ["http://schemas.microsoft.com/mapi/proptag/0x1035001F"] = "InternetMessageID",
            ["http://schemas.microsoft.com/mapi/proptag/0x00170003"] = "Importance",
            ["urn:schemas:calendar:globalobjectid"] = "GlobalAppointmentID",
            ["urn:schemas:calendar:dtstart"] = "Start",
            ["urn:schemas:calendar:dtend"] = "End",
            ["urn:schemas:calendar:alldayevent"] = "AllDayEvent",
        };

        private readonly List<string> _columns = new List<string>();
        private Func<ItemData, string, string, bool> _where = (i, s, f) => true;
        private string _orderBy;
        private bool _descending;
        private List<string> _tokens;
        private int _at;

        public static string Canonical(string name) => Aliases.TryGetValue(name, out var canonical) ? canonical : name;

        /// <summary>The value of a column for an item; null when the item has none.</summary>
        public static object Value(ItemData item, string storeId, string folderId, string column)
        {
            var name = Canonical(column);
            switch (name)
            {
                case "EntryID": return item.EntryID;
                case "StoreID": return storeId;
                case "FolderID": return folderId;
                case "Start":
                case "End":
                    return item.Props.TryGetValue(name + "UTC", out var utc) ? DateTime.SpecifyKind((DateTime)utc, DateTimeKind.Utc).ToLocalTime() : null;
                default:
                    return item.Props.TryGetValue(name, out var value) ? value : null;
            }
        }

        public static SqlQuery Parse(string sql)
        {
            var query = new SqlQuery
            {
                _tokens = Regex.Matches(sql, @"""[^""]*""|'(?:[^']|'')*'|<>|<=|>=|[=<>(),]|[^\s=<>(),""']+").Cast<Match>().Select(m => m.Value).ToList()
            };
            query.Expect("SELECT");
            do
            {
                query._columns.Add(Unquote(query.Next()));
            }
            while (query.Accept(","));
            query.Expect("FROM");
            query.Next();
            if (query.Accept("WHERE"))
            {
                query._where = query.Or();
            }
            if (query.Accept("ORDER"))
            {
                query.Expect("BY");
                query._orderBy = Unquote(query.Next());
                query._descending = query.Accept("DESC");
                query.Accept("ASC");
            }
            if (query._at < query._tokens.Count)
            {
                throw new System.Runtime.InteropServices.COMException($"Unexpected '{query._tokens[query._at]}' in: {sql}");
            }
            return query;
        }

        public List<IDictionary<string, object>> Run(IEnumerable<ItemData> items, string storeId, string folderId)
        {
            var matches = items.Where(i => _where(i, storeId, folderId));
            if (_orderBy != null)
            {
                Func<ItemData, object> key = i => Value(i, storeId, folderId, _orderBy);
                matches = _descending ? matches.OrderByDescending(key, Comparer<object>.Create(Compare)) : matches.OrderBy(key, Comparer<object>.Create(Compare));
            }
            return matches.Select(i =>
            {
                IDictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var column in _columns.Concat(new[] { "PR_ENTRYID", "PR_STORE_ENTRYID", "PR_RECORD_KEY" }))
                {
                    row[column] = Value(i, storeId, folderId, column);
                }
                return row;
            }).ToList();
        }

        private Func<ItemData, string, string, bool> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var l = left;
                var r = And();
                left = (i, s, f) => l(i, s, f) || r(i, s, f);
            }
            return left;
        }

        private Func<ItemData, string, string, bool> And()
        {
            var left = Not();
            while (Accept("AND"))
            {
                var l = left;
                var r = Not();
                left = (i, s, f) => l(i, s, f) && r(i, s, f);
            }
            return left;
        }

        private Func<ItemData, string, string, bool> Not()
        {
            if (Accept("NOT"))
            {
                var inner = Not();
                return (i, s, f) => !inner(i, s, f);
            }
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            var column = Unquote(Next());
            if (Accept("IS"))
            {
                var negate = Accept("NOT");
                Expect("NULL");
                return (i, s, f) => (Value(i, s, f, column) == null) != negate;
            }
            if (Accept("LIKE"))
            {
                var pattern = "^" + Regex.Escape(Literal(Next()) as string).Replace("%", ".*").Replace("_", ".") + "$";
                return (i, s, f) => Value(i, s, f, column) is string text && Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            var op = Next();
            var literal = Literal(Next());
            return (i, s, f) =>
            {
                var value = Value(i, s, f, column);
                if (value == null)
                {
                    return op == "<>";
                }
                var c = Compare(value, Convert(literal, value));
                switch (op)
                {
                    case "=": return c == 0;
                    case "<>": return c != 0;
                    case "<": return c < 0;
                    case "<=": return c <= 0;
                    case ">": return c > 0;
                    case ">=": return c >= 0;
                    default: throw new System.Runtime.InteropServices.COMException($"Unknown operator '{op}'.");
                }
            };
        }

        private static object Literal(string token)
        {
            if (token.StartsWith("'"))
            {
                return token.Substring(1, token.Length - 2).Replace("''", "'");
            }
            if (token.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || token.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
            {
                return bool.Parse(token);
            }
            return token.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? System.Convert.ToInt64(token.Substring(2), 16)
                : (object)decimal.Parse(token, CultureInfo.InvariantCulture);
        }

        private static object Convert(object literal, object like)
        {
            switch (like)
            {
                case DateTime _: return literal is string text ? DateTime.Parse(text, CultureInfo.CurrentCulture) : literal;
                case bool _: return literal is string flag ? bool.Parse(flag) : literal;
                case string _: return literal.ToString();
                default: return literal is string number ? decimal.Parse(number, CultureInfo.InvariantCulture) : literal;
            }
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a is string || b is string)
            {
                return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            }
            if (a is DateTime da && b is DateTime db)
            {
                return da.Ticks.CompareTo(db.Ticks);
            }
            return System.Convert.ToDecimal(a).CompareTo(System.Convert.ToDecimal(b));
        }

        private static string Unquote(string token) => token.StartsWith("\"") ? token.Substring(1, token.Length - 2) : token;

        private string Next() => _at < _tokens.Count ? _tokens[_at++] : throw new System.Runtime.InteropServices.COMException("Unexpected end of the query.");

        private bool Accept(string token)
        {
            if (_at < _tokens.Count && string.Equals(_tokens[_at], token, StringComparison.OrdinalIgnoreCase))
            {
                _at++;
                return true;
            }
            return false;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
            {
                throw new System.Runtime.InteropServices.COMException($"'{token}' expected.");
            }
        }
    }
}
