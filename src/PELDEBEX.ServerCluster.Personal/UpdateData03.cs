/*
 * Version-3 code step that renames a wordDirectory element to fileConvertDir in stored
 * configurations. Inside one repeatable-read transaction, it rewrites the Item conversion path for
 * nine server types, then the Email conversion path for the Email type, and commits at the end.
 * Server types with no configuration row are skipped.
 */
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData03 : IUpdateData
    {
        public void Run(Access access)
        {
            var configs = new[]
            {
                ServerType.EmailServer,
                ServerType.Workflows,
                ServerType.Email,
                ServerType.Item,
                ServerType.Insight,
                ServerType.Search,
                ServerType.EBillPayment,
                ServerType.JDEdwards,
                ServerType.QuickForms
            };
            // The commit is reached only after every rewrite has run; an exception leaves it
            // uncalled.
            access.BeginTransaction(IsolationLevel.RepeatableRead);
            foreach (var config in configs)
            {
                UpdateApplicationConfiguration(access, config);
            }
            // The Email row is rewritten twice: first in the loop for the Item path text, then
            // here for the Email path text.
            UpdateEmailImportConfiguration(access);
            access.CommitTransaction();
        }

        /// <summary>
        /// Replace needs an exact match, including the type attribute and backslashes. A row
        /// without that text is written back unchanged.
        /// </summary>
        private static void UpdateApplicationConfiguration(Access access, ServerType serverType)
        {
            var select = @"SELECT CONFIGURATION FROM dbo.APPLICATIONSETTINGS WHERE SERVERTYPE=@SERVERTYPE";
            var param = new Parameters();
            param.Add("@SERVERTYPE", serverType.ToString());
            access.Query(select, param);
            var configXml = DataBroker.LoadListOne<string>(access);
            // A null result means there is no row for this server type, so nothing is written.
            if (configXml == null) return;

            configXml = configXml.Replace("<wordDirectory type=\"s\">PELDEBEX\\Cluster\\Item\\Temp2Convert2Image</wordDirectory>",
                "<fileConvertDir type=\"s\">PELDEBEX\\Cluster\\Item\\Temp2Convert2Image</fileConvertDir>");

            const string update = @"UPDATE APPLICATIONSETTINGS SET CONFIGURATION=@CONFIGURATION WHERE SERVERTYPE=@SERVERTYPE";
            var updateParam = new Parameters();
            updateParam.Add("@CONFIGURATION", configXml);
            updateParam.Add("@SERVERTYPE", serverType.ToString());
            access.ExecuteCommand(update, updateParam);

        }

        /// <summary>
        /// Uses the same pattern as above, limited to the Email server type and its own directory
        /// path.
        /// </summary>
        private static void UpdateEmailImportConfiguration(Access access)
        {
            var select = @"SELECT CONFIGURATION FROM dbo.APPLICATIONSETTINGS WHERE SERVERTYPE=@SERVERTYPE";
            var param = new Parameters();
            param.Add("@SERVERTYPE", ServerType.Email.ToString());
            access.Query(select, param);
            var configXml = DataBroker.LoadListOne<string>(access);
            if (configXml == null) return;

            configXml = configXml.Replace("<wordDirectory type=\"s\">PELDEBEX\\Cluster\\Email\\Temp2Convert2Image</wordDirectory>",
                "<fileConvertDir type=\"s\">PELDEBEX\\Cluster\\Email\\Temp2Convert2Image</fileConvertDir>");

            const string update = @"UPDATE APPLICATIONSETTINGS SET CONFIGURATION=@CONFIGURATION WHERE SERVERTYPE=@SERVERTYPE";
            var updateParam = new Parameters();
            updateParam.Add("@CONFIGURATION", configXml);
            updateParam.Add("@SERVERTYPE", ServerType.Email.ToString());
            access.ExecuteCommand(update, updateParam);
        }
    }
}
