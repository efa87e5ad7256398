/*
 * Builds search-index documents for emails. LoadAll fetches the email records due for indexing and
 * resolves a permission string for each. Each email with a permission becomes an IndexInfo whose
 * fields come from the record, the stored message file in its depot and an optional MHT comment
 * file. Emails left with no permission go to UpdateIndexFields instead of being indexed. Both file
 * readers use GetDepotPath to turn a depot id into a primary path, and every database step runs
 * inside an Access opened with the index interval timeout and disposed at the end of its using
 * block.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Database;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Depot;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// EmailIndexService.
    /// </summary>
    public class EmailIndexService : IndexService
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IDepotService _depotService;
        private readonly IPermissionDao _perDao;
        /// <summary>
        /// Supplies the map from field name to IndexFieldInfo; LoadAll looks up every field it
        /// writes by name here.
        /// </summary>
        private readonly IIndexFieldService _emailIndexFieldService;

        public EmailIndexService(IDepotService depotService, IPermissionDao permissionDao, IIndexFieldService emailIndexFieldService)
        {
            _depotService = depotService;
            _perDao=permissionDao;
            _emailIndexFieldService = emailIndexFieldService;
        }

    #region Interface Methods

        protected override ResultType Type { get { return ResultType.Email; } }

        protected override IList<Guid> GetAllRequireIndexIds()
        {
            using (Access access = Access.NewAccess(Access.IndexIntervalAccessTimeout))
            {
                return EmailOps.GetAllRequireIndexEmailIdsQuery(access);
            }
        }

        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // This Access stays open for the whole loop, including the file reads and the Sleep
            // after each email; indexUpdate is passed straight to EmailOps to choose which emails
            // are loaded.
            using (Access a = Access.NewAccess(Access.IndexIntervalAccessTimeout))
            {
                List<IndexInfo> ret = new List<IndexInfo>();
                IList<EmailIndex> emails = EmailOps.GetEmailsForIndex(a, indexUpdate);
                // Read once per call; a field name missing from it makes a dic lookup below throw
                // KeyNotFoundException, which the per-email catch logs, leaving that email out of
                // the result.
                IReadOnlyDictionary<string, IndexFieldInfo> dic = _emailIndexFieldService.GetIndexFieldInfos();
                foreach (EmailIndex email in emails)
                {
                    // A failure for one email, such as a message file that cannot be parsed, is
                    // logged and the loop moves on, so one bad email does not stop the batch.
                    try
                    {
                        _logger.LogInformation("Index Email id : {id}", email.Id);
 
                        IndexInfo info = new IndexInfo();
                        string permission;
                        // With ShowOwnedEmailOnly set, an email that has an owner gets that
                        // owner's id string as its permission; Guid.Empty means no owner, so the
                        // DAO decides as for any other email.
                        if (Constants.ShowOwnedEmailOnly && email.OwnerId != Guid.Empty)
                        {
                            permission = email.OwnerId.ToString();
                        }
                        else
                        {
                            permission = _perDao.GetPermission(ItemType.Email, email.Id);
                        }

                        // A null or empty permission means no document is built for this email.
                        if (!string.IsNullOrEmpty(permission))
                        {
                            string relations = IndexUtils.GetRelations(ItemType.Email, email.Id);
                            string commentContent = GetCommentsString(email);
                            string fileKeywords;
                            // The message file is opened here and again inside
                            // GetContentForFullText, and the comment file likewise through
                            // GetCommentsString, so each is read twice per email.
                            string binaryContent = GetBinaryContentString(email, out string attachmentPath, out fileKeywords);
                            string contentForFullText = GetContentForFullText(email);

                            // Values go in unconverted, and the IndexFieldInfo for each name sets
                            // how each is stored; fileKeywords and commentContent may be null when
                            // no file was read.
                            info.Fields.Add(new IndexField(dic[Constants.IdIndexField], email.Id));

                            info.Fields.Add(new IndexField(dic["subject"], email.Subject));
                            info.Fields.Add(new IndexField(dic["fromName"], email.FromName));
                            info.Fields.Add(new IndexField(dic["from"], email.From));
                            info.Fields.Add(new IndexField(dic["toName"], email.ToName));
                            info.Fields.Add(new IndexField(dic["to"], email.To));
                            info.Fields.Add(new IndexField(dic["sentOn"], email.SentOn));
                            info.Fields.Add(new IndexField(dic["importance"], email.Importance));
                            info.Fields.Add(new IndexField(dic["size"], email.Size));
                            info.Fields.Add(new IndexField(dic["hasAttachment"], email.HasAttachment));
                            info.Fields.Add(new IndexField(dic["fileKeywords"], fileKeywords));
                            info.Fields.Add(new IndexField(dic["fileContent"], binaryContent));
                            info.Fields.Add(new IndexField(dic["commentKeywords"], commentContent));
                            info.Fields.Add(new IndexField(dic["relations"], relations));
                            info.Fields.Add(new IndexField(dic["permission"], permission));
                            info.Fields.Add(new IndexField(dic["contentForFullText"], contentForFullText));

                            ret.Add( info);
                        }
                        else
                        {
                            // Passes the id to EmailOps.UpdateIndexField, so this email is handled
                            // there rather than indexed.
                            UpdateIndexFields(email.Id);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e, "error updating index fields");
                    }
                    // Runs after every email, whether it was indexed, skipped or failed.
                    Sleep();
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the body text of the stored message; recipients and attachment file names are returned through the out parameters
        /// </summary>
        /// <param name="email"></param>
        /// <param name="attachmentPath"></param>
        /// <param name="fileKeywords"></param>
        /// <returns></returns>
        private string GetBinaryContentString(EmailIndex email, out string attachmentPath, out string fileKeywords)
        { 

            var depotId=email.BinaryFileDepotId;
            // An unknown depot gives an empty path, and no file is read.
            string depotPath = GetDepotPath(depotId);
            // A blank stored path gives empty strings for all three results, while a missing file,
            // unknown depot or wrong extension gives null outputs below.
            if (string.IsNullOrWhiteSpace(email.BinaryFilePath))
            {
                attachmentPath = string.Empty;
                fileKeywords = string.Empty;
                return string.Empty;
            }
            // Leading backslashes are removed because Path.Combine returns the second path
            // unchanged when it is rooted, which would drop the depot path; depot D:\store with
            // \mail\a.eml gives D:\store\mail\a.eml.
            string path = Path.Combine(depotPath, email.BinaryFilePath.TrimStart('\\'));
          
            StringBuilder sb = new StringBuilder();
            // The extension test uses ==, so it is case-sensitive and only an exact match with
            // Constants.EmailExtension is parsed.
            if (depotPath.Length > 0 && File.Exists(path) && Path.GetExtension(path) == Constants.EmailExtension)
            {
                                              
                    MailMessage emailMessage = new MailMessage(path);
                    var sb1 = new StringBuilder();
                    var to = emailMessage.ToFriendlyString;
                    var cc = emailMessage.CcFriendlyString;
                    var bcc = emailMessage.BccFriendlyString;
                    if (!string.IsNullOrWhiteSpace(to)) {  sb1.Append(to); sb1.Append("; ");}
                    if (!string.IsNullOrWhiteSpace(cc)) {  sb1.Append(cc); sb1.Append("; ");}
                    if (!string.IsNullOrWhiteSpace(bcc)) {  sb1.Append(bcc); sb1.Append("; ");}
                    // Each non-blank recipient list is followed by "; " and the last separator is
                    // cut, so to "A" and cc "B" build "A; B; " (6 chars) and yield "A; B"; with no
                    // recipients the result is empty.
                    attachmentPath = sb1.Length>2 ? sb1.ToString(0, sb1.Length - 2):String.Empty;

                    string content = emailMessage.BodyHtmlText;
                    // The HTML body wins: its inner text is indexed, and the plain text body is
                    // used only when the HTML body is null or empty.
                    if(!string.IsNullOrEmpty(content))
                         sb.AppendLine(HtmlUtils.GetInnerText(content)?.Trim());
                     else{
                         // Index the PlainText
                         var pt= emailMessage.BodyPlainText;
                        if (pt != null) sb.AppendLine(pt.Trim());
                       } 
                        var sbAttach = new StringBuilder();
                        // Attachment file names become the file keywords, one per line with a
                        // trailing newline; attachments without a name are skipped.
                        foreach (var attachment in emailMessage.Attachments)
                        {
                             var fname = attachment.Filename;
                            if(!string.IsNullOrEmpty(fname)) sbAttach.AppendLine(fname);
                        }
                        fileKeywords = sbAttach.ToString();
             }
                else{
                    // Unlike the blank-path case these outputs are null, and the returned text is
                    // empty.
                    attachmentPath = null;
                    fileKeywords = null;
                }
            return sb.ToString();
        }
        

        private string GetCommentsString(EmailIndex email)
        {
            Guid commentDepotId = email.CommentDepotId;
            // Guid.Empty marks an email without comments; then, or when the depot or file cannot
            // be found, null is returned.
            if (commentDepotId != Guid.Empty)
            {
                string depotPath = GetDepotPath(commentDepotId);
                string commentPath = Path.Combine(depotPath, email.CommentPath.TrimStart('\\'));
                if (depotPath.Length > 0 && File.Exists(commentPath))
                {
                    return MhtUtils.GetTextBodyFromMhtFile(commentPath);
                }
            }
            return null;
        }

        private string GetContentForFullText(EmailIndex emailIndex)
        {
            // Full text is subject, sender address and sender name, then body text, attachment
            // names and recipients, each on its own line, with the comment text last.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(emailIndex.Subject);
            sb.AppendLine(emailIndex.From);
            sb.AppendLine(emailIndex.FromName);

            string toName = GetBinaryContentString(emailIndex, out string attachmentPath, out string fileKeywords);
            if (!string.IsNullOrEmpty(toName)) sb.AppendLine(toName);
            if (!string.IsNullOrEmpty(fileKeywords)) sb.AppendLine(fileKeywords);
            // Recipients read from the message file are preferred; when none were read, for
            // example because the file is missing, the record's To and ToName are used instead.
            if (!string.IsNullOrEmpty(attachmentPath)) sb.AppendLine(attachmentPath); else {sb.AppendLine(emailIndex.To); sb.AppendLine(emailIndex.ToName);}
            

           

            var comment = GetCommentsString(emailIndex);
            // Appended last, with no newline after it.
            if (!string.IsNullOrEmpty(comment))
                sb.Append(comment);

            return sb.ToString();
        }

        public override void UpdateIndexFields(Guid entityId)
        {
            using (Access access = Access.NewAccess(Access.IndexIntervalAccessTimeout))
            {
                // Opens its own Access, separate from the one LoadAll holds while it calls this.
                EmailOps.UpdateIndexField(access, entityId);
            }
        }

 

        private string GetDepotPath(Guid depotId)
        {
            // The depot list is fetched and scanned on every call, and LoadAll reaches this up to
            // four times per email through the two file readers.
            var depots = _depotService.ListDepots();
            foreach (var depot in depots)
            {
                // The first depot with a matching id wins, and its PrimaryPath is returned as is.
                if (depot.Id == depotId)
                    return depot.PrimaryPath;
            }

            _logger.LogDebug("Cannot find depot {depotId}", depotId);
            return string.Empty;
        }
    }
    #endregion
    }
