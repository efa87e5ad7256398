using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.Utils.Zip;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The e-mail files that the desktop client files to the CRM (IEmailFileTransfer.UploadFile: an .eml, or a zip of .eml files from
    /// the Outlook sync) and their message files read back (IEmailDB.Read).
    /// </summary>
    public interface IEmailFileTransferService
    {
        /// <summary>Stores each e-mail of the uploaded file (a single message is also sent); returns the ids of the stored e-mails.</summary>
        IList<Guid> UploadFile(string fileName, byte[] content);

        /// <summary>The stored message file of the e-mail; null for an e-mail without one.</summary>
        byte[] Read(Guid emailId);
    }

    /// <summary>
    /// Each message becomes an e-mail record (Message-ID, subject, date, size, attachments), its file an EmailBinaryFile under the
    /// e-mail's id in the file depot, and the e-mail an item of the user its internal header names (else the caller), in the direction
    /// that header names, so that the user's e-mail sync headers list it; one from the Outlook sync fills the id pair that the sync
    /// stored for the Outlook item its headers name (the Outlook sync's OutlookEmailConverter), so that the next pass finds the two paired.
    /// </summary>
    public class EmailFileTransferService : IEmailFileTransferService
    {
        private readonly IEmailDao _emailDao;
        private readonly IEmailBinaryFileDao _emailBinaryFileDao;
        private readonly IItemNewDao _itemNewDao;
        private readonly IBinaryDepotService _binaryDepotService;
        private readonly IAccountService _accountService;
        private readonly IOutlookEmailHeaderPairDao _outlookEmailHeaderPairDao;

        public EmailFileTransferService(IEmailDao emailDao, IEmailBinaryFileDao emailBinaryFileDao, IItemNewDao itemNewDao, IBinaryDepotService binaryDepotService,
            IAccountService accountService, IOutlookEmailHeaderPairDao outlookEmailHeaderPairDao)
        {
            _outlookEmailHeaderPairDao = outlookEmailHeaderPairDao;
            _accountService = accountService;
            _emailDao = emailDao;
            _emailBinaryFileDao = emailBinaryFileDao;
            _itemNewDao = itemNewDao;
            _binaryDepotService = binaryDepotService;
        }

        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<Guid> UploadFile(string fileName, byte[] content)
        {
            var folder = Path.Combine(Path.GetTempPath(), "EmailUpload", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, Path.GetFileName(fileName));
                File.WriteAllBytes(path, content);
                var zip = string.Equals(Path.GetExtension(path), ".zip", StringComparison.OrdinalIgnoreCase);
                if (zip)
                {
                    new ZipService().ExtractToDirectory(path, folder);
                    File.Delete(path);
                }
                var ids = Directory.GetFiles(folder, "*.eml", System.IO.SearchOption.AllDirectories).OrderBy(file => file).Select(Import).ToList();
                if (!zip)
                {
                    Send(path);
                }
                return ids;
            }
            finally
            {
                Disk.SafeDeleteDirectory(folder);
            }
        }

        [Transaction(ReadOnly = true)]
        public byte[] Read(Guid emailId)
        {
            var file = _emailBinaryFileDao.Get(emailId);
            return file == null ? null : File.ReadAllBytes(Path.Combine(_binaryDepotService.GetDepotPath(), file.Path));
        }

        /// <summary>
        /// A single message, not the Outlook sync's zip, is one of the calendar's invitations, cancellations or replies (CommonLib): it
        /// goes out through the caller's e-mail account (the default one first), from the account's address when it names no sender.
        /// </summary>
        private void Send(string path)
        {
            var account = _accountService.LoadAll(ContextHeader.GetHeader<Guid>(ContextHeader.UserIdHeaderName)).OfType<EmailAccount>()
                .OrderByDescending(a => a.IsDefault).FirstOrDefault();
            if (account == null)
            {
                return;
            }
            using (var message = new MailMessage(path))
            {
                if (string.IsNullOrEmpty(message.FromAddress))
                {
                    message.SetFrom(account.EmailAddress, account.FullName);
                }
                new MailServerUtils().Send(account, message);
            }
        }

        private Guid Import(string path)
        {
            var size = new FileInfo(path).Length;
            Email email;
            Guid userId;
            ItemDirection direction;
            string entryId, storeId;
            using (var message = new MailMessage(path))
            {
                email = new Email
                {
                    MessageId = message.MessageId, Subject = message.Subject, SentOn = message.Date.ToUniversalTime(), Size = size,
                    HasAttachment = message.HasAttachment, IndexUpdate = DBIndexUpdateMethod.KeepModifiedDate
                };
                userId = message.UserId;
                direction = message.EmailDirection == EmailDirection.Outgoing ? ItemDirection.Outgoing : ItemDirection.Incoming;
                (entryId, storeId) = (message.OutlookEntryId, message.OutlookStoreId);
            }
            email.OwnerId = userId != Guid.Empty ? userId : ContextHeader.GetHeader<Guid>(ContextHeader.UserIdHeaderName);
            _emailDao.Save(email);

            var objectPath = Path.Combine("objects", BinaryFileUploadType.Email.ToString(), email.Id + ".eml");
            var fullPath = Path.Combine(_binaryDepotService.GetDepotPath(), objectPath);
            Disk.SafeCreateDirectory(Path.GetDirectoryName(fullPath));
            File.Copy(path, fullPath, true);
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(fullPath))
            {
                _emailBinaryFileDao.Save(new EmailBinaryFile
                {
                    Id = email.Id, DepotId = _binaryDepotService.GetActiveDepotId(), Path = objectPath, Filename = Path.GetFileName(path),
                    Extension = ".eml", Size = size, Checksum = new Guid(md5.ComputeHash(stream))
                });
            }
            _itemNewDao.Save(new ItemNew(email.OwnerId, ItemType.Email, email.Id, direction, true, direction == ItemDirection.Outgoing));
            var pair = entryId == null ? null : _outlookEmailHeaderPairDao.GetQuery()
                .FirstOrDefault(p => p.OwnerId == email.OwnerId && p.ExternalId == entryId && p.StoreId == storeId && p.JalneLixId == Guid.Empty);
            if (pair != null)
            {
                pair.JalneLixId = email.Id;
                // The e-mail's time as the store stamps it when writing it (the query has it written first).
                pair.JalneLixLastSync = _emailDao.GetQuery().Where(e => e.Id == email.Id).Select(e => e.Timestamp).Single();
                _outlookEmailHeaderPairDao.Update(pair);
            }
            return email.Id;
        }
    }
}

namespace PELDEBEX.ServerCluster.Module
{
    public interface IEmailBinaryFileDao : IObjectDao<EmailBinaryFile>
    {
    }

    /// <summary>The e-mails' message files, each under its e-mail's id.</summary>
    public class EmailBinaryFileDao : ObjectDao<EmailBinaryFile>, IEmailBinaryFileDao
    {
    }
}
