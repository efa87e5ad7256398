/*
 * Reads single mail messages from the Microsoft 365 email API for the sync engine and saves each
 * message body as a local .eml file. Get fetches the message by the account's token id and the
 * message id, copies its content stream into a randomly named file under the account's temp
 * folder, and returns a Microsoft365Email pointing at that file. Writing back is not supported:
 * Save, Update and Delete throw, so this service serves only as a read source.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncExternalEntityService : DefaultSyncExternalEntityService<string, Microsoft365EmailHeader, Microsoft365Email>,
        IMicrosoft365EmailSyncExternalEntityService
    {
        private readonly IMicrosoft365EmailApiService _microsoft365EmailApiService;
        private readonly IMicrosoft365SyncTempFolderService _microsoft365SyncTempFolderService;

        public Microsoft365EmailSyncExternalEntityService(IDateTime dateTime, IMicrosoft365EmailApiService microsoft365EmailApiService, IMicrosoft365SyncTempFolderService microsoft365SyncTempFolderService) : base(dateTime)
        {
            _microsoft365EmailApiService = microsoft365EmailApiService;
            _microsoft365SyncTempFolderService = microsoft365SyncTempFolderService;
        }

        public override async Task<Microsoft365Email> Get(AccountBase account, string id)
        {
            // Throws InvalidCastException for any account that is not a Microsoft365Account.
            var microsoft365Acount = (Microsoft365Account) account;
            
            var message = await _microsoft365EmailApiService.Get(microsoft365Acount.Token.Id, id);
            // Cast fails unless the API service put the message body stream under "stream" in the
            // additional data.
            var emlFileObservable = (Stream) message.AdditionalData["stream"];
            // The folder is keyed by the account's email address, and the file name is random with
            // an eml extension.
            var emlFilePath = _microsoft365SyncTempFolderService.GetRandomFileNameInFolder(microsoft365Acount.EmailAddress, "eml", null);
            // FileMode.Create overwrites an existing file, and the using block closes it before
            // the path is handed out in the entity.
            using (var fileStream = new FileStream(emlFilePath, FileMode.Create))
            {
                await emlFileObservable.CopyToAsync(fileStream);
            }

            var excelSheetEntity = new Microsoft365Email
            {
                Id = id,
                FolderId = message.ParentFolderId,
                Subject = message.Subject,
                ModifiedOn = message.LastModifiedDateTime?.UtcDateTime ?? DateTime.UtcNow,
                Date = message.SentDateTime?.UtcDateTime ?? DateTime.UtcNow,
                EmlFilePath = emlFilePath,
            };

            return excelSheetEntity;
        }

        public override Task<Microsoft365Email> Save(AccountBase account, Microsoft365Email entity)
        {
            throw new NotSupportedException();
        }

        public override Task<Microsoft365Email> Update(AccountBase account, Microsoft365Email entity)
        {
            throw new NotSupportedException();
        }

        public override Task Delete(AccountBase account, string id)
        {
            throw new NotSupportedException();
        }

        public override string GetId(Microsoft365Email entity)
        {
            return entity.Id;
        }

        public override Microsoft365EmailHeader GetEntityHeader(AccountBase account, Microsoft365Email entity, bool isDeleteOperation)
        {
            return new Microsoft365EmailHeader
            {
                Id = entity.Id,
                Timestamp = DateTime.UtcNow,
                IsRemoved = isDeleteOperation
            };
        }
    }
}
