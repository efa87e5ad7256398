/*
 * Ensures the services table holds a row for each of twelve fixed folder names, each with a fixed
 * ID. Run first reads every existing row into a dictionary keyed by VALUE. It then walks the
 * folder list: names already present have their ID column overwritten with the fixed GUID, and
 * missing names are inserted with ID, value and friendly name. The SQL text is built with
 * string.Format from the two static maps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData92 : IUpdateData
    {
        /// <summary>
        /// Every name in Run's list must be a key both here and in the friendly-name map, or the
        /// SQL builders throw KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<string, Guid> FolderToServicesIds = new Dictionary<string, Guid>
        {
            {"Configuration", Guid.Parse("9EC9E15F-061A-49b7-B765-52DE0B278CAE")},
            {"Constraint_Types", Guid.Parse("BA0F7A45-6D6B-40ee-87D4-5B10F4D07174")},
            {"Constraints", Guid.Parse("20D09AAB-50E0-46b7-BD1F-3267AA2C6A32")},
            {"Controls", Guid.Parse("EB857A3A-9F7C-4baf-B4E2-61F9F35DA600")},
            {"Cost_Types", Guid.Parse("152162DB-AFE5-463d-B632-112BD660D3A0")},
            {"Distributor", Guid.Parse("880D0DB2-7219-42ca-970D-5D255DB49792")},
            {"Document_Models", Guid.Parse("177034CD-F62C-4578-9DF6-8B8E999E6422")},
            {"Document_Types", Guid.Parse("93E3FDE2-F67E-4688-89E8-C4A7385C552D")},
            {"Item_Statuses", Guid.Parse("C03385E1-A4B8-4bda-A8FE-7E87366B2362")},
            {"Locations", Guid.Parse("B666E7F0-9B7B-4996-9092-F0C0FE1C568C")},
            {"Objects", Guid.Parse("5D66E0D9-BBB5-44ee-B682-C313257E7E5D")},
            {"People", Guid.Parse("21804C12-BC03-45C6-9FB7-404C94E8C187")}
        };

        /// <summary>
        /// Read only when inserting a row that was missing; updates leave the stored friendly name
        /// as it is.
        /// </summary>
        private static readonly IDictionary<string, string> FolderToServicesFriendlyName = new Dictionary<string, string>
        {
            {"Configuration", "Configuration"},
            {"Constraint_Types", "Constraint Types"},
            {"Constraints", "Constraints"},
            {"Controls", "Controls"},
            {"Cost_Types", "Cost Types"},
            {"Distributor", "Distributors"},
            {"Document_Models", "Document Models"},
            {"Document_Types", "Document Types"},
            {"Item_Statuses", "Item Statuses"},
            {"Locations", "Locations"},
            {"Objects", "Objects"},
            {"People", "People"}
        };

        public void Run(Access access)
        {
            var repositories = GetRepositories(access);
            foreach (var folder in new List<string>{
                "Configuration",
                "Constraint_Types",
                "Constraints",
                "Controls",
                "Cost_Types",
                "Distributor",
                "Document_Models",
                "Document_Types",
                "Item_Statuses",
                "Locations",
                "Objects",
                "People"
            })
            {
                // Uses the dictionary's default case-sensitive comparer, so a stored "people" does
                // not count as "People" and leads to an insert.
                if (repositories.ContainsKey(folder))
                {
                    UpdateWithExplicitGuid(access, folder);
                }
                else
                {
                    InsertWithExplicitGuid(access, folder);
                }
            }
        }

        private void UpdateWithExplicitGuid(Access access, string folder)
        {
            // Matches by VALUE, so every row with that folder name receives the fixed ID; the Guid
            // is written in its default hyphenated lowercase form.
            var sql = string.Format(
                @"UPDATE [SENTINEL_SYS_SERVICES] SET [ID_SENTINEL_SYS_SERVICES] = '{0}' WHERE [VALUE] = '{1}'",
                FolderToServicesIds[folder],
                folder);
            access.Update(sql);
        }

        private void InsertWithExplicitGuid(Access access, string folder)
        {
            var sql = string.Format(
                @"INSERT INTO [SENTINEL_SYS_SERVICES] ([ID_SENTINEL_SYS_SERVICES], [VALUE], [FRIENDLY_NAME]) VALUES ('{0}', '{1}', '{2}')",
                FolderToServicesIds[folder],
                folder,
                FolderToServicesFriendlyName[folder]);
            access.Update(sql);
        }

        private IDictionary<string, string> GetRepositories(Access access)
        {
            //Folder => Guid
            IDictionary<string, string> results = new Dictionary<string, string>();
            access.Query(@"SELECT * FROM [SENTINEL_SYS_SERVICES]", null, 30);
            using (var eReader = access.Connection.ADOReader)
            {
                while (eReader.Read())
                {
                    var folder = eReader["VALUE"] is DBNull ? null : (string)eReader["VALUE"];
                    string guid = eReader["ID_SENTINEL_SYS_SERVICES"] is DBNull ? null : (string)eReader["ID_SENTINEL_SYS_SERVICES"];
                    // Indexer assignment lets a repeated VALUE overwrite the earlier entry instead
                    // of throwing; a null VALUE makes the indexer throw ArgumentNullException.
                    results[folder] = guid;
                }
            }
            return results;
        }
    }
}
