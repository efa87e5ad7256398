/*
 * Widens the string columns of five fixed tables and rewrites each row's values in those columns
 * as single-element JSON arrays. Run takes the tables in a fixed order, and UpdateTable drives
 * each one. It first sets Custom1 and Custom2 to nvarchar(max). It then reads every length-limited
 * column from INFORMATION_SCHEMA and widens each one through UpdateColumnType, which also appends
 * a record to a "ColumnValues" column. Last, UpdateEntityValue reads the rows through GetRowValues
 * and writes the wrapped values back, using the same Database.Access for every query and its
 * shared ADOReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData162 : IUpdateData
    {
        /// <summary>
        /// The tables are processed one after another, so a failure on an earlier table stops the
        /// later ones from running.
        /// </summary>
        public void Run(Database.Access access)
        {
            UpdateProduct(access);
            UpdateSubProduct(access);
            UpdateCompanyGroup(access);
            UpdateCompanyCategory(access);
            UpdateLetter(access);
        }

        /// <summary>
        /// Runs both ALTER statements as one batch, before the column lengths are read in
        /// UpdateTable.
        /// </summary>
        private void ExtendonCoumns(Database.Access e, string tableName)
        {
            var query = $@"ALTER TABLE {tableName} ALTER COLUMN Custom1 nvarchar(max);
                ALTER TABLE {tableName} ALTER COLUMN Custom2 nvarchar(max);
                      ";
            e.ExecuteCommand(query);
        }

        /// <summary>
        /// Lists the columns of tableName in the 'public' schema that have a maximum character
        /// length, switching to PVSystemSetting first, and returns their names and current lengths.
        /// </summary>
        private IList<(string ColumnName, int Lenth)> TypeColumns(Database.Access e, string tableName)
        {
            var query = $@"use PVSystemSetting
                SELECT COLUMN_NAME as ColumnName ,CHARACTER_MAXIMUM_LENGTH as Lenth FROM INFORMATION_SCHEMA.Columns WHERE  TABLE_SCHEMA = 'public' AND Table_Name = '{tableName}' AND CHARACTER_MAXIMUM_LENGTH IS NOT NULL;";
            e.Query(query);
            // Keys ignore case, so names that differ only in case collapse to one entry and the
            // last one read wins.
            IDictionary<string, (string ColumnName, int Lenth)> excludeColumn = new Dictionary<string, (string ColumnName, int Lenth)>(StringComparer.OrdinalIgnoreCase);
            using (IDataReader result = e.Connection.ADOReader)
            {
                while (result.Read())
                {
                    string columnName = (string)result["ColumnName"];
                    // Goes through ToString so that the parse does not depend on the numeric type
                    // the provider returns.
                    int lenth = int.Parse(result["Lenth"].ToString());
                    excludeColumn[columnName] = (columnName, lenth);
                }
            }

            return excludeColumn.Values.ToList();
        }

        /// <summary>
        /// Maps each row's Guid Id to the requested columns that exist in the result set and hold a
        /// string, reading every column with SELECT *.
        /// </summary>
        private Dictionary<Guid, Dictionary<string, string>> GetRowValues(Database.Access e, string tableName, IList<string> comboTypeColumnNames)
        {
            var query = $@"SELECT * FROM {tableName};";
            e.Query(query);
            Dictionary<Guid, Dictionary<string, string>> result = new Dictionary<Guid, Dictionary<string, string>>();
            using (IDataReader getResult = e.Connection.ADOReader)
            {
                while (getResult.Read())
                {
                    Guid id = (Guid)getResult["Id"];
                    Dictionary<string, string> date = new Dictionary<string, string>();
                    foreach (string item in comboTypeColumnNames)
                    {
                        // A NULL column comes back as DBNull rather than string, so it is left out
                        // of the row's map.
                        if (HasColumn(getResult, item) && getResult[item] is string value)
                        {
                            date.Add(item, value);
                        }
                    }

                    // Rows with no string value in any requested column are not returned, so
                    // callers only see rows that have something to rewrite.
                    if (date.Count > 0)
                    {
                        result[id] = date;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Scans the reader's field names one by one, comparing with EqualsInvariant, and is called
        /// once per column for every row read.
        /// </summary>
        public static bool HasColumn(IDataReader detaReader, string columnName)
        {
            for (int i = 0; i < detaReader.FieldCount; i++)
            {
                if (detaReader.GetName(i).EqualsInvariant(columnName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Widens one column by 10 characters and appends "length=json" to the ColumnValues of the
        /// row whose Id is the given id. The JSON is built from that row's semicolon-separated
        /// ColumnNames.
        /// </summary>
        private (string ColumnName, int Lenth) UpdateColumnType(Database.Access e, string tableName, string id, string columnname, int lenth)
        {
            string oldvalue = null;
            string columnNameAll = $@"SELECT ""ColumnNames"" FROM {tableName} WHERE ""Id"" = @Id";
            Database.Parameters parameterColumnNameAll = new Database.Parameters();
            parameterColumnNameAll.Add("@Id", id);
            e.Query(columnNameAll, parameterColumnNameAll);

            using (IDataReader getColumnNameResult = e.Connection.ADOReader)
            {
                while (getColumnNameResult.Read())
                {
                    // If several rows match, the last one read is kept, and if none match oldvalue
                    // stays null.
                    oldvalue = getColumnNameResult["ColumnNames"] as string;
                }
            }

            if (oldvalue == null)
            {
                oldvalue = "";
            }

            // Empty and whitespace-only parts are dropped, so "a;;b;" gives ["a","b"] and a null
            // or missing value gives an empty list.
            string[] arrayOldValue = oldvalue.Split(';');
            IList<string> listOldValue = new List<string>();
            foreach (string value in arrayOldValue)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    listOldValue.Add(value);
                }
            }

            // Worked example: 250 becomes varchar(260), while 3995 becomes 4005, is capped to 4001
            // and is written as varchar(max).
            lenth += 10;
            if (lenth > 4001)
            {
                lenth = 4001;
            }

            // 4001 is the only value above 4000 that can reach this line, and it works as a marker
            // for "max".
            string columnLenth = lenth <= 4000 ? lenth.ToString() : "max";
            string extendColumnNames = $@"ALTER TABLE {tableName} ALTER COLUMN ""{columnname}"" TYPE varchar({columnLenth});";
            Database.Parameters parameters = new Database.Parameters();
            e.ExecuteCommand(extendColumnNames, parameters);
            string json = listOldValue.ToJson();
            // When the JSON is 4000 characters or longer, ColumnValues is converted to jsonb
            // before the append below.
            if (json.Length >= 4000)
            {
                string setColumnValue = $@"ALTER TABLE {tableName} ALTER COLUMN ""ColumnValues"" TYPE jsonb USING ""ColumnValues""::jsonb;";
                Database.Parameters parameterColumnValue = new Database.Parameters();
                e.ExecuteCommand(setColumnValue, parameterColumnValue);
            }

            // Appends rather than replaces, so each widened column adds one more "length=json"
            // segment to the same row.
            string setType = $@"UPDATE {tableName} SET ""ColumnValues"" = ""ColumnValues"" || @Lenth || '=' || @Json WHERE ""Id"" = @Id";
            Database.Parameters param = new Database.Parameters();
            param.Add("@Lenth", lenth);
            param.Add("@Json", json);
            param.Add("@Id", id);
            e.ExecuteCommand(setType, param);

            // Returns the widened length (or 4001), not the length that was read from the schema.
            return (columnname, lenth);
        }

        /// <summary>
        /// For each row returned by GetRowValues, builds one UPDATE that sets every listed column
        /// either to a JSON array holding its old value or to NULL. Only the column names in
        /// comboTypeColumnNames are used; the lengths are ignored.
        /// </summary>
        private void UpdateEntityValue(Database.Access e, string tableName, IList<(string columnName, int lenth)> comboTypeColumnNames)
        {
            var typeColumnInfos = GetRowValues(e, tableName, comboTypeColumnNames.Select(m => m.columnName).ToList());
            foreach (var typeColumns in typeColumnInfos)
            {
                List<KeyValuePair<string, string>> columnValues = typeColumns.Value.ToList();
                // GetRowValues already drops empty rows, so this check only matters if that
                // contract changes.
                if (columnValues.Count == 0)
                {
                    continue;
                }

                StringBuilder columnNames = new StringBuilder();
                Database.Parameters parameters = new Database.Parameters();
                for (int i = 0; i < columnValues.Count; i++)
                {
                    IList<string> values = new List<string>();
                    // A value that is empty or whitespace gives an empty list, and that column is
                    // set to NULL below.
                    if (!string.IsNullOrWhiteSpace(columnValues[i].Value))
                    {
                        values.Add(columnValues[i].Value);
                    }

                    var value = values.ToJson();
                    if (i != 0)
                    {
                        columnNames.Append(",");
                    }

                    if (values.Count != 0)
                    {
                        string parameterName = "@Value" + i;
                        columnNames.Append(columnValues[i].Key + "=" + parameterName);
                        // Double quotes become single quotes, so if ToJson gives ["Red"], the
                        // stored text is ['Red'].
                        parameters.Add(parameterName, value.Replace(@"""", "'"));
                    }
                    else
                    {
                        columnNames.Append(columnValues[i].Key + "=NULL");
                    }
                }

                // Column names go into the SQL text as read from the database, while the values
                // and the Id are bound as parameters.
                var command = string.Format(@"UPDATE {0} SET {1} WHERE ""Id""=@Id;", tableName, columnNames);
                parameters.Add("@Id", typeColumns.Key);
                e.ExecuteCommand(command, parameters);
            }
        }

        /// <summary>
        /// Works on one table: it widens the custom columns, widens every length-limited column,
        /// then rewrites the row values.
        /// </summary>
        private void UpdateTable(Database.Access e, string tableName, string id)
        {
            this.ExtendonCoumns(e, tableName);
            IList<(string ColumnName, int Lenth)> typeColumn = this.TypeColumns(e, tableName);
            // A table with no length-limited columns gets only the Custom1/Custom2 change.
            if (typeColumn.Count == 0)
            {
                return;
            }

            IList<(string ColumnName, int Lenth)> changedComboType = new List<(string ColumnName, int Lenth)>();
            foreach (var item in typeColumn)
            {
                var columnInfo = UpdateColumnType(e, tableName, id, item.ColumnName, item.Lenth);
                var columnnames = columnInfo.ColumnName;
                var lenth = columnInfo.Lenth;
                // Only entries with a usable name are passed on to the value rewrite.
                if (!string.IsNullOrWhiteSpace(columnnames))
                {
                    changedComboType.Add((columnnames, lenth));
                }
            }

            UpdateEntityValue(e, id, changedComboType);
        }

        /// <summary>
        /// Each of these methods pairs a table name with the Id value that UpdateTable is given for
        /// it.
        /// </summary>
        private void UpdateLetter(Database.Access e)
        {
            string tableName = "Letter";
            String id = "Letter_Templates_Id";
            UpdateTable(e, tableName, id);
        }

        private void UpdateCompanyCategory(Database.Access e)
        {
            string tableName = "CompanyCategory";
            String id = "CompanyCategories";
            UpdateTable(e, tableName, id);
        }
        private void UpdateCompanyGroup(Database.Access e)
        {
            string tableName = "CompanyGroup";
            string id = "CompanyGroups";
            UpdateTable(e, tableName, id);
        }

        private void UpdateSubProduct(Database.Access e)
        {
            string tableName = "SubProducts";
            string id = "SubProducts";
            UpdateTable(e, tableName, id);
        }

        private void UpdateProduct(Database.Access e)
        {
            string tableName = "Products";
            string id = "Products";
            UpdateTable(e, tableName, id);
        }
    }
}
