/*
 * Empties the outgoing files cache, then rewrites cached email messages whose HTML body has a
 * reply or forward info table. Each message file is found from the database, loaded from the file
 * depot and saved back to the same path with its HTML body set to the result of
 * HtmlUtils.GetBodyInnerHtml.
 */
using System.IO;
using System.Text.RegularExpressions;
using MailMessage = MailBee.Mime.MailMessage;
using PELDEBEX.ServerCluster.BinaryFile;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Personal;

public class UpdateData204 : IUpdateData
{
    public void Run(Access access)
    {
        Disk.DeleteAllFiles(AppConfig.OutgoingFilesCacheDir, true);
        DeReplyInCacheEmails(access);
    }

    private void DeReplyInCacheEmails(Access access)
    {
        var depotPath = FileDepotManager.GetDepotPath();
        var sql = "select Message from EmailMessage where CacheState = 'Cached'";
        foreach (var fileName in EntityDao.LoadAll<string>(access, sql, null, 120))
        {
            var filePath = Path.Combine(depotPath, fileName);
            var mail = new MailMessage();
            mail.LoadMessage(filePath);
            var html = HtmlUtils.GetBodyInnerHtml(mail.BodyHtmlText);
            // A message is rewritten only when the extracted HTML is not blank and contains a div
            // or p tag whose class attribute comes right after the tag name and is exactly
            // "reply-info-table" or "forward-info-table", in any letter case. Other messages are
            // not saved.
            if (!string.IsNullOrWhiteSpace(html) &&
                Regex.IsMatch(html, @"<(div|p) class=""(reply|forward)-info-table""", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                mail.BodyHtmlText = html;
                mail.SaveMessage(filePath);
            }
        }
    }
}
