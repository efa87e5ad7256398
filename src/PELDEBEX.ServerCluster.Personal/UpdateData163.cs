/*
 * Runs a data update in three steps: it empties several fixed local folders, cleans NameLocalized
 * in five tables, and converts the stored link settings. The name pass reads Id, Name and
 * NameLocalized from each table and strips every character that is not a letter or digit from the
 * localized name. It writes the result only when it differs from the row's own Name and does not
 * clash with a name already in use. The link-settings pass parses the XML setting into the nested
 * Linking types and writes it back as JSON only when some link is disallowed. Then it always
 * blanks one folder setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData163 : IUpdateData
    {
        /// <summary>
        /// The four link directions that a Linking entry can switch on or off.
        /// </summary>
        public enum LinkingSettings
        {
            LinkContactsCompanies,

            LinkCompanysConatcts,

            LinkContactsCompaniesProject,

            LinkCompanysConatctsProject
        }

        /// <summary>
        /// The container that the stored XML is read into. Values has no setter, so the list
        /// created here is the one that gets filled and later serialized.
        /// </summary>
        public class AdministrationSettings<TLinking>
        {
            private readonly List<TLinking> _values = new List<TLinking>();

            public List<TLinking> Values
            {
                get { return _values; }
            }
        }

        /// <summary>
        /// One link direction together with a flag saying whether it is allowed.
        /// </summary>
        public class Linking
        {
            private LinkingSettings linkingsetting;

            private bool isAllowed;

            /// <summary>
            /// Gets and sets the setting of linking
            /// </summary>
            public LinkingSettings LinkingSetting
            {
                get { return linkingsetting; }
                set { linkingsetting = value; }
            }

            /// <summary>
            /// Gets and sets if linking is allowed
            /// </summary>
            public bool IsAllowed
            {
                get { return isAllowed; }
                set { isAllowed = value; }
            }
        }

        /// <summary>
        /// Folder cleanup runs before any database work, and the name cleanup runs before the
        /// link-settings conversion.
        /// </summary>
        public void Run(Database.Access access)
        {
            ClearFoldData();
            UpdateData162(access);
            CleaEmptyLinkSeting(access);
        }

        /// <summary>
        /// Reads the LinkSettings row from PVUserSetting. Only the first non-blank value is parsed,
        /// and the loop stops right after it.
        /// </summary>
        private static void CleaEmptyLinkSeting(Database.Access e)
        {
            var query = $@"use PVUserSetting 
                     SELECT ""SettingValues"" as SettingValues FROM ""Administration"" WHERE ""Id"" = 'LinkSettings';
                      ";
            e.Query(query);
            var jsonStrig = string.Empty;
            using (IDataReader reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var setingValue = (string)reader["SettingValues"];
                    if (!string.IsNullOrWhiteSpace(setingValue))
                    {
                        var settings = XmlDataClass.FromXml<AdministrationSettings<Linking>>(setingValue);
                        // If every link is allowed, nothing is serialized, so jsonStrig stays
                        // empty and the stored XML is left as it is.
                        if (!settings.Values.Any(m => !m.IsAllowed))
                        {
                            break;
                        }

                        jsonStrig = settings.ToJson();
                        break;
                    }
                }
            }

            // The row is rewritten in JSON form only when at least one Linking entry has IsAllowed
            // set to false.
            if (!string.IsNullOrWhiteSpace(jsonStrig))
            {
                query = $@"UPDATE ""Administration"" SET ""SettingValues"" = @SettingValues WHERE ""Id"" = 'LinkSettings';";
                Database.Parameters paramSetting = new Database.Parameters();
                paramSetting.Add("@SettingValues", jsonStrig);
                e.ExecuteCommand(query, paramSetting);
            }

            // Runs whatever the link settings contained, switching to PVSystemSetting and clearing
            // the FolderBase.SubDirAssignments value.
            query = $@"use PVSystemSetting 
                   UPDATE ""BaseConfigSystemSetting"" SET ""SettingValue""= '' WHERE ""SettingKey"" = 'FolderBase.SubDirAssignments';
                      ";
            e.Query(query);
        }

        /// <summary>
        /// Maps each row's Id to its Name and NameLocalized, cast straight to string.
        /// </summary>
        private IDictionary<Guid, (string Name, string NameLocal)> GetRowValues(Database.Access e, string tableName)
        {
            var query = $@"SELECT * FROM {tableName};";
            e.Query(query);
            IDictionary<Guid, (string Name, string NameLocal)> result = new Dictionary<Guid, (string Name, string NameLocal)>();
            using (IDataReader getResult = e.Connection.ADOReader)
            {
                while (getResult.Read())
                {
                    Guid id = (Guid)getResult["Id"];
                    string name = (string)getResult["Name"];
                    string nameLoacl = (string)getResult["NameLocalized"];
                    result[id] = (name, nameLoacl);
                }
            }

            return result;
        }

        /// <summary>
        /// The set starts out holding every Name in the table and is kept current as rows are
        /// renamed, so two rows can't be given the same stripped name.
        /// </summary>
        private void UpdateStoreRowName(Database.Access e, string tableName)
        {
            var typeColumnInfos = GetRowValues(e, tableName);
            HashSet<string> nameLoacls = new HashSet<string>(typeColumnInfos.Values.Select(m => m.Name));
            foreach (var row in typeColumnInfos)
            {
                if (!string.IsNullOrWhiteSpace(row.Value.NameLocal))
                {
                    var localName = RemoveSymbol(row.Value.NameLocal);
                    // Worked example: Name "Alpha" with NameLocalized "Alpha-2" strips to
                    // "Alpha2". That differs from the name and is unused, so it is written,
                    // "Alpha" is removed from the set and "Alpha2" is added.
                    if (!localName.EqualsInvariant(row.Value.Name) && !nameLoacls.Contains(localName))
                    {
                        var updateQuery = $@"UPDATE {tableName} SET ""NameLocalized"" = @NameLocalized WHERE ""Id"" = @Id";
                        Database.Parameters param = new Database.Parameters();
                        param.Add("@NameLocalized", localName);
                        param.Add("@Id", row.Key);
                        e.ExecuteCommand(updateQuery, param);
                        // Removing the old Name lets a later row whose stripped name equals it
                        // still be written.
                        nameLoacls.Remove(row.Value.Name);
                        nameLoacls.Add(localName);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only characters for which char.IsLetterOrDigit is true, so "A.B-1" becomes "AB1"
        /// and a value made only of symbols becomes an empty string.
        /// </summary>
        private string RemoveSymbol(string text)
        {
            var strBuilder = new StringBuilder();
            foreach (char t in text)
            {
                if (char.IsLetterOrDigit(t))
                {
                    strBuilder.Append(t);
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Cleans names in the same five tables that UpdateData162 processes, in the same order.
        /// </summary>
        private void UpdateData162(Database.Access e)
        {
            UpdateProduct(e);
            UpdateSubProduct(e);
            UpdateCompanyGroup(e);
            UpdateCompanyCategory(e);
            UpdateLetter(e);
        }

        private void UpdateLetter(Database.Access e)
        {
            string tableName = "Letter";
            UpdateStoreRowName(e, tableName);
        }

        private void UpdateCompanyCategory(Database.Access e)
        {
            string tableName = "CompanyCategory";
            UpdateStoreRowName(e, tableName);
        }

        private void UpdateCompanyGroup(Database.Access e)
        {
            string tableName = "CompanyGroup";
            UpdateStoreRowName(e, tableName);
        }

        private void UpdateSubProduct(Database.Access e)
        {
            string tableName = "SubProducts";
            UpdateStoreRowName(e, tableName);
        }

        private void UpdateProduct(Database.Access e)
        {
            string tableName = "Products";
            UpdateStoreRowName(e, tableName);
        }

        /// <summary>
        /// Checks each of the five fixed directories and, only if it exists, calls
        /// Disk.DeleteAllFiles on it.
        /// </summary>
        private static void ClearFoldData()
        {
            if (Directory.Exists(@"c:\Eclipse\Publish\Log"))
            {
                Disk.DeleteAllFiles(@"c:\Eclipse\Publish\Log", true);
            }

            if (Directory.Exists(@"c:\Eclipse\Publish\Log."))
            {
                Disk.DeleteAllFiles(@"c:\Eclipse\Publish\Log.", true);
            }

            if (Directory.Exists(@"c:\Eclipse\Publish\SolitudeDb"))
            {
                Disk.DeleteAllFiles(@"c:\Eclipse\Publish\SolitudeDb", true);
            }

            if (Directory.Exists(@"c:\Eclipse\Publish\_Store"))
            {
                Disk.DeleteAllFiles(@"c:\Eclipse\Publish\_Store", true);
            }

            if (Directory.Exists(@"c:\Eclipse\Publish\WebDebug"))
            {
                Disk.DeleteAllFiles(@"c:\Eclipse\Publish\WebDebug", true);
            }
        }
    }
}
