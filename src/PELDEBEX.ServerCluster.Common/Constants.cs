/*
 * Holds the table and column names used by the file and document-template records, column-name
 * sets for four sync header classes, the server config file name, and a table of bilingual error
 * messages. Every member is a compile-time constant except ErrorString, which is a static array.
 * Nested classes group column names by table, so callers write Constants.BinaryFile.DepotId
 * instead of a bare literal. The table names themselves sit directly on Constants.
 */
using System.Data.Common;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Common
{
    public class Constants
    {

        /// <summary>
        /// BinaryFile table
        /// </summary>
        public const string BinaryFileTable = "BinaryFile";
        /// <summary>
        /// MSWordField Table
        /// </summary>
        public const string MSWordFieldTable = "MSWordField";
        /// <summary>
        /// MSWordMapping Table
        /// </summary>
        public const string MSWordMappingTable = "MSWordMapping";
        /// <summary>
        /// MSWordTemplate Table
        /// </summary>
        public const string MSWordTemplateTable = "MSWordTemplate";
        /// <summary>
        /// Inside Constants this nested class hides the BinaryFile record type of the same
        /// namespace, so code here that names BinaryFile gets this class. Its values match the
        /// Field attribute names on that record's properties.
        /// </summary>
        public class BinaryFile
        {
            public const string DepotId = "DepotId";

            public const string ObjectPath = "ObjectPath";

            /// <summary>
            /// The value is "PdfDepotId", the Field name on BinaryFile.PDFDepotId, not the
            /// property's own spelling. A lookup by property name would not match it.
            /// </summary>
            public const string PDFDepotId = "PdfDepotId";

            public const string ConversionFlag = "ConversionFlag";

            public const string Type = "Type";

            public const string Size = "Size";
        }

        /// <summary>
        /// Common Constants header names
        /// </summary>
        public class JalneLixSyncHeader
        {
            /// <summary>
            /// ModifiedOn, LastSync, LastSyncExternal and IsDeleted repeat with the same values in
            /// all four sync header classes. Each class keeps its own copy, so renaming one of them
            /// has to be repeated in every class.
            /// </summary>
            public const string ModifiedOn = "ModifiedOn";

            public const string LastSync = "LastSync";

            public const string LastSyncExternal = "LastSyncExternal";

            public const string OutlookEntryId = "OutlookEntryId";

            public const string OutlookFolderId = "OutlookFolderId";

            public const string OutlookStoreId = "OutlookStoreId";

            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// Has the four shared names plus one id column, the same shape as the next class.
        /// </summary>
        public class JalneLixGoogleSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";

            public const string LastSync = "LastSync";

            public const string LastSyncExternal = "LastSyncExternal";

            public const string GoogleId = "GoogleId";

            public const string IsDeleted = "IsDeleted";
        }

        public class JalneLixClipadSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";

            public const string LastSync = "LastSync";

            public const string LastSyncExternal = "LastSyncExternal";

            public const string ClipadId = "ClipadId";

            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// Adds CompanyId and CompanyName to the four shared names and its own id column.
        /// </summary>
        public class JalneLixQBSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";

            public const string LastSync = "LastSync";

            public const string LastSyncExternal = "LastSyncExternal";

            public const string QBEntryId = "QBEntryId";

            public const string IsDeleted = "IsDeleted";
            /// <summary>
            /// CompanyId
            /// </summary>
            public const string CompanyId = "CompanyId";
            /// <summary>
            /// CompanyName
            /// </summary>
            public const string CompanyName = "CompanyName";
        }
        /// <summary>
        /// Server configuration file, which client and server has duplicated
        /// </summary>
        public const string ServerConfigFile = "Server.cfg";
        /// <summary>
        /// Unlike the other members this is a static array rather than a constant, and its entries
        /// are read by position. Index 0 is the no-error text. Every entry except index 2 pairs an
        /// English message with a Chinese one. Reordering or inserting entries shifts the meaning
        /// of every later index.
        /// </summary>
        public static string[] ErrorString = new string[]{
            "No Error, 没有错误",
            "Database Connection is Lost, 数据库连接中断。",
            "Queue Service is Lost, Read Message Queue is Lost",
            "Error OS, 错误OS.",
            "Sql Execution Error, Sql 语句执行错误 (Check all tables and storeprocedures are existed.)",
            "General Data Missing, 数据丢失。",
            "Login - User Doesn't belong to available user for the connected database.(连接的User不属于系统用户，请申请成为系统User.)",
            "Need to check if File is corrupt or Collection is out of bounds. (传输中断。请检查传输文件无中断或者传输结束符.)",
            "No database Data can be modified.(数据库中没有数据被更新。)",
            "Missing Server config. file, which contains critical informations.(服务器配置文件丢失，联系服务器代理商索取。)",
            "System Error, Server unavailable.(系统错误, 服务器无法连接。",
            "Not login yet.(未登录)",
            "Error Token Format.(错误的Token格式。)",
            "Wrong Basic Authentication.(错误的Authentication格式。)",
            "Php auth is invalid.(错误的PHP Token.)",
            "Cookie and Token is invalid.(错误的Cookie 和 Token格式.)",
            "Remote system not found.(远程系统无法联系.)",
            "UUID is wrong.(服务器UUID格式错误}"
        };

        /// <summary>
        /// Column names of the table named by MSWordMappingTable. The table-name constants live on
        /// Constants itself and the column names live in these nested classes.
        /// </summary>
        public class MSWordMapping
        {
            public const string TemplateId = "TemplateId";

            /// <summary>
            /// Same value as MSWordField.FieldName, so one string serves as the column name in both
            /// tables.
            /// </summary>
            public const string FieldName = "FieldName";

            public const string FieldId = "FieldId";
        }

        public class MSWordTemplate
        {
            public const string TemplateName = "TemplateName";

            public const string BinaryFileId = "BinaryFileId";

            public const string TemplateType = "TemplateType";

            public const string IsDefault = "IsDefault";
        }

        public class MSWordField
        {
            public const string FieldName = "FieldName";
        }
    }
}
