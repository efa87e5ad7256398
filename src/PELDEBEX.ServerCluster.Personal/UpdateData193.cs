/*
 * Inserts one UsurpPersonalRooms row, then clears the listed image directories in order, each only
 * if it exists. UpdateUsurp reads the enabled DefaultMoney config value, parses it as XML and uses
 * the text of the root's PostID element as the host label in the inserted URL. When the config is
 * missing or blank, or the element is absent or empty, the label stays UsurpPersonalPos.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Xml.Linq;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData193 : IUpdateData
    {
        public void Run(Access access)
        {
            // UpdateUsurp runs first and catches nothing, so malformed config XML throws out of
            // Run before any directory is cleared.
            this.UpdateUsurp(access);

            var dir = @"/data/Personal.Web/PK_Mail/Template/Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/App_Data/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/App_Data/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/App_Data/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/Image_Upload/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/APP/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/RR/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
        }

        private void UpdateUsurp(Access e)
        {
            // Default host label, replaced only by a non-blank PostID from the config.
            var usurp = @"UsurpPersonalPos";
            var commandSql = @"
SELECT ConfValue FROM [PersonalPersonalConfig] WITH (ROWLOCK) WHERE Enable=1 AND ConfName='DefaultMoney'
";
            e.Query(commandSql, null, 300);
            var dv = string.Empty;

            using (var reader = e.Connection.ADOReader)
            {
                // With several enabled rows the last one read wins; with none, dv stays empty and
                // parsing is skipped.
                while (reader.Read())
                {
                    dv = (string)reader["ConfValue"];
                }
            }

            // XDocument.Parse throws on a malformed string; a missing DefaultMoney config keeps
            // the default label.
            var root = string.IsNullOrWhiteSpace(dv) ? null : XDocument.Parse(dv).Root;
            if (root != null)
            {
                // Element looks only at direct children named PostID with no XML namespace.
                var element = root.Element("PostID");
                if (element != null && !string.IsNullOrWhiteSpace(element.Value))
                {
                    usurp = element.Value;
                }
            }

            commandSql = @"
INSERT [UsurpPersonalRooms](PrivateGUID,[Conf1],[Conf2],[Conf3],ModifyDate) VALUES(@PrivateGUID,@Conf1,@Conf2,@Conf3,GETDATE())
";

            var param = new Parameters();
            // The PrivateGUID is a fixed value, so every run inserts a row with the same GUID.
            param.Add("PrivateGUID", new Guid("9f29ee30-297f-4cb5-af0d-49fce991ce08"));
            param.Add("Conf1", "Matching");
            param.Add("Conf2", $@"https://{usurp}.usurp.example/ComeIn2/GoTo?c=PersonalPos.Usurp&s=QRCode");
            // In this custom format "/" is replaced by the current culture's date separator; Conf3
            // uses the app's local clock while ModifyDate uses the server's GETDATE().
            param.Add("Conf3", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            e.ExecuteCommand(commandSql, param, 30);

        }
    }
}
