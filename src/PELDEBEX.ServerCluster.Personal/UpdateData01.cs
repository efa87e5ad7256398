/*
 * Version-1 code step that prepares outgoing mail settings. It first adds a notification email
 * element to the application configuration, then makes sure three fixed SMTP server rows exist:
 * two on port 465 with SSL and one on port 25 without. Each incoming server is then linked to an
 * outgoing row. Known account names map to the fixed rows; others go either to the first 465 row
 * or to a single row created from the configured outgoing server. The fixed rows must exist before
 * the linking loop, since its lookups call .Value on them.
 */
using System.Collections.Generic;
using System.Xml;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Outgoing mail settings read from the configuration XML. The two flags stay false when their
    /// elements are absent.
    /// </summary>
    internal class SmtpInfo
    {
        public string SmtpServer { get; set; }

        public int SmtpPort { get; set; }

        public bool UseSSL { get; set; }
        public bool CaptureOutgoingEmail { get; set; }
    }

    internal class UpdateData01 : IUpdateData
    {
        public void Run(Access access)
        {
            UpdateApplicationConfiguration(access);

            // Lookups match on the smtpServer column and port, and the insert below stores the
            // same value in that column. A rerun therefore finds the row and inserts nothing.
            var cg = GetComingServerId(access, "cg@GALVONIX", 465);
            if(!cg.HasValue)
                InserSmtpOutServer(access, "cg@fvtccollege.net", "cg@GALVONIX", 465, true, false);

            var jeb = GetComingServerId(access, "jeb@GALVONIX", 465);
            // Same as above, except that outgoing capture is turned on.
            if(!jeb.HasValue)
                InserSmtpOutServer(access, "jeb@fvtccollege.net", "jeb@GALVONIX", 465, true, true);

            // This lookup and the insert below both use port 25, so the lookup finds the entry
            // after insert.
            var na = GetComingServerId(access, "cdeplanta@galvonix.edu", 25);
            if(!na.HasValue)
                InserSmtpOutServer(access, "mailman.cs.galvonix.edu", "cdeplanta@galvonix.edu", 25, false, false);
            // Records incoming ids already linked. The left join in GetComingServerIds can return
            // an Id more than once, and later repeats are skipped here.
            var comingServerDic = new Dictionary<int, int>();
            var existComing = GetComingServerIds(access);
            // Id of the SMTP row created from configuration. It stays 0 until the first unmatched
            // server needs it, so at most one such row is inserted per run.
            var newSmpt = 0;
            // Read after UpdateApplicationConfiguration, so it sees the updated XML. Throws if
            // outServerName or outServerPort is missing.
            var smtpInfo = GetSmtpInfo(access);

            foreach (var cId in existComing)
            {
                if (!comingServerDic.ContainsKey(cId))
                {
                    var oId = GetRelatedOutgoinServerId(access, cId);
                    // A positive id means the account name matched one of the fixed rows.
                    if (oId > 0)
                    {
                        UpdateComingServerRelated(access, cId, oId);
                        comingServerDic[cId] = oId;
                    }
                    else
                    {
                        // With no configured outgoing server, unmatched incoming servers fall back
                        // to the "cg@GALVONIX" entry.
                        if (string.IsNullOrEmpty(smtpInfo.SmtpServer))
                        {
                            // The row looked up here was ensured at the top of Run, so .Value has
                            // a value.
                            oId = GetComingServerId(access, "cg@GALVONIX", 465).Value;
                            UpdateComingServerRelated(access, cId, oId);
                            comingServerDic[cId] = oId;
                        }
                        else if (newSmpt <= 0)
                        {
                            // Example: with a configured host and three unmatched servers, the
                            // first creates one row and the other two reuse its id.
                            var server = smtpInfo.SmtpServer;
                            var port = smtpInfo.SmtpPort;
                            var ssl = smtpInfo.UseSSL;
                            var capture = smtpInfo.CaptureOutgoingEmail;

                            newSmpt = InserSmtpOutServer(access, server, port, ssl, capture);

                            UpdateComingServerRelated(access, cId, newSmpt);
                            comingServerDic[cId] = newSmpt;
                        }
                        else
                        {
                            UpdateComingServerRelated(access, cId, newSmpt);
                            comingServerDic[cId] = newSmpt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the configuration XML, adds the notification element if needed and writes it back.
        /// The update has no WHERE clause, so every APPLICATIONSETTINGS row receives this one
        /// value.
        /// </summary>
        internal static void UpdateApplicationConfiguration(Access access)
        {
            const string selectSql = @"select CONFIGURATION from APPLICATIONSETTINGS";
            access.Query(selectSql);
            var configXml = DataBroker.LoadListOne<string>(access);
            configXml = AddSendNotifyEmail(configXml);

            const string updateSql = @"update APPLICATIONSETTINGS set CONFIGURATION=@CONFIGURATION";
            var param = new Parameters();
            param.Add("@CONFIGURATION", configXml);
            access.ExecuteCommand(updateSql, param);
        }

        internal static string AddSendNotifyEmail(string configXml)
        {
            const string sendNotifyEmail = "SendNotifyEmail";
            // Any occurrence of the text, even inside another element, leaves the XML unchanged.
            // Running twice therefore adds nothing.
            if (configXml.IndexOf(sendNotifyEmail) > -1)
                return configXml;

            const string modFilesEmail = "modFilesEmail";
            // The new element goes just before the first "<modFilesEmail" tag.
            var pos = configXml.IndexOf("<" + modFilesEmail);

            // If no <modFilesEmail tag exists, pos is -1 and Insert throws
            // ArgumentOutOfRangeException. The inserted text ends with a carriage return and
            // spaces so the following tag stays indented.
            return configXml.Insert(pos,
                "<SendNotifyEmail type=\"t\">doit_plock@galvonix.edu</SendNotifyEmail>\r    ");
        }

        /// <summary>
        /// Despite the name, finds SMTP rows by their smtpServer value and port. Returns the first
        /// Id loaded, or null when none match.
        /// </summary>
        private static int? GetComingServerId(Access access, string accountName, int smtpPort)
        {
            const string sql = @"SELECT Id FROM dbo.SERVERSETTING WHERE type='SMTP'
						and smtpServer=@accountName and smtpPort=@smtpPort";
            var param = new Parameters();
            param.Add("@accountName", accountName);
            param.Add("@smtpPort", smtpPort);
            access.Query(sql, param);
            var list = DataBroker.LoadList<int>(access);
            if (list.Count > 0)
            {
                var outServerId = list[0];
                return outServerId;
            }

            return null;
        }


        /// <summary>
        /// Lists servers of type GALVONIXComingServer ordered by Id. A server with no priority row
        /// counts as priority 0 through ISNULL and passes the lower-bound check.
        /// </summary>
        private static IList<int> GetComingServerIds(Access access)
        {
            var sql = $@"select Id from SERVERSETTING left outer join SERVER_PRIORITY ON SERVER_PRIORITY.serverId = SERVERSETTING.Id where type='GALVONIXComingServer' and ISNULL(SERVER_PRIORITY.accountPriority,0) > {int.MinValue}	order BY SERVERSETTING.Id";
            access.Query(sql);
            return DataBroker.LoadList<int>(access);
        }

        /// <summary>
        /// Points an incoming server's relatedSmtpServer at an outgoing row's Id.
        /// </summary>
        private static void UpdateComingServerRelated(Access access, int incomingServerId, int outgoingServerId)
        {
            const string sql =
                @"update SERVERSETTING Set relatedSmtpServer=@relatedSmtpServer Where Id=@incomingServerId";
            var param = new Parameters();
            param.Add("@incomingServerId", incomingServerId);
            param.Add("@relatedSmtpServer", outgoingServerId);
            access.ExecuteCommand(sql, param);
        }

        /// <summary>
        /// Names the new row "SMTP host:port". For example, server mailhost and port 587 give "SMTP
        /// mailhost:587".
        /// </summary>
        private static int InserSmtpOutServer(Access access, string smtpServer, int smtpPort, bool smtpUseSSL,
            bool smtpCapture)
        {
            var comingServerName = $"SMTP {smtpServer}:{smtpPort}";
            return InserSmtpOutServer(access, comingServerName, smtpServer, smtpPort, smtpUseSSL, smtpCapture);
        }

        /// <summary>
        /// Inserts an SMTP row with a NULL priority. Callers use the value
        /// InsertWithAutoIncrementId returns as the new row's Id.
        /// </summary>
        private static int InserSmtpOutServer(Access access, string comingServerName, string smtpServer, int smtpPort,
            bool smtpUseSSL, bool smtpCapture)
        {
            const string sql =
                @"INSERT INTO dbo.SERVERSETTING(type, name, Priority, smtpServer,smtpPort,smtpUseSSL,smtpCapture)
values('SMTP', @name, NULL, @smtpServer, @smtpPort, @smtpUseSSL, @smtpCapture)";
            var param = new Parameters();
            param.Add("@name", comingServerName);
            param.Add("@smtpServer", smtpServer);
            param.Add("@smtpPort", smtpPort);
            param.Add("@smtpUseSSL", smtpUseSSL);
            param.Add("@smtpCapture", smtpCapture);
            return access.InsertWithAutoIncrementId(sql, param);
        }

        /// <summary>
        /// Returns the userName of a server row. GetRelatedOutgoinServerId matches this value
        /// against fixed names.
        /// </summary>
        private static string GetAccountName(Access access, int serverId)
        {
            var param = new Parameters();
            param.Add("@Id", serverId);
            const string query = "select userName from SERVERSETTING Where Id=@Id";
            access.Query(query, param);
            return DataBroker.LoadListOne<string>(access);
        }

        /// <summary>
        /// Maps an incoming server's user name to one of the fixed SMTP rows. Any other name,
        /// including null, gives 0. The string switch is case-sensitive, so only the listed
        /// spellings match.
        /// </summary>
        internal static int GetRelatedOutgoinServerId(Access access, int icomingServerId)
        {
            var accountName = GetAccountName(access, icomingServerId);

            switch (accountName)
            {
                case "cg@galvonix.edu":
                case "cg@GALVONIX":
                    // .Value throws InvalidOperationException when the row is absent, so Run must
                    // insert the fixed rows before any call to this method.
                    return GetComingServerId(access, "cg@GALVONIX", 465).Value;
                case "jeb@galvonix.edu":
                    return GetComingServerId(access, "jeb@GALVONIX", 465).Value;
                case "cdeplanta@galvonix.edu":
                    return GetComingServerId(access, "cdeplanta@galvonix.edu", 25).Value;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Loads the configuration XML and parses its outgoing mail settings.
        /// </summary>
        internal static SmtpInfo GetSmtpInfo(Access access)
        {
            const string select = @"SELECT CONFIGURATION FROM dbo.APPLICATIONSETTINGS";
            access.Query(select);
            return GetSmtpInfo(DataBroker.LoadListOne<string>(access));
        }

        internal static SmtpInfo GetSmtpInfo(string configXml)
        {
            var result = new SmtpInfo();

            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(configXml);

            // Item(0) is null when the element is missing, which ends in a NullReferenceException.
            // The port text must also parse as an int.
            result.SmtpServer = doc.GetElementsByTagName("outServerName").Item(0).InnerText;

            result.SmtpPort = System.Convert.ToInt32(doc.GetElementsByTagName("outServerPort").Item(0).InnerText);

            var useSSLNodes = doc.GetElementsByTagName("outUseSSL");
            // The flag is read only when exactly one element exists; none or several leave it
            // false. Empty text gives false. Other text must be "true" or "false" in any case, or
            // Convert.ToBoolean throws FormatException.
            if (useSSLNodes.Count == 1)
            {
                var useSSL = useSSLNodes.Item(0).InnerText;
                result.UseSSL = !string.IsNullOrEmpty(useSSL) && System.Convert.ToBoolean(useSSL);
            }
            else
            {
                result.UseSSL = false;
            }

            // Follows the same rule as outUseSSL.
            if (doc.GetElementsByTagName("captureOutgoingEmail").Count == 1)
            {
                var captureOutgoingEmail = doc.GetElementsByTagName("captureOutgoingEmail").Item(0).InnerText;
                result.CaptureOutgoingEmail = !string.IsNullOrEmpty(captureOutgoingEmail) && System.Convert.ToBoolean(captureOutgoingEmail);
            }
            else
            {
                result.CaptureOutgoingEmail = false;
            }

            return result;
        }
    }
}
