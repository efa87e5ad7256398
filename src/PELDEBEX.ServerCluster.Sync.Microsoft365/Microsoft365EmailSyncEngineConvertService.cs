/*
 * Turns a Microsoft 365 email that is already saved as an EML file into a new JalneLixEmail. It
 * writes internal headers into that same file and then points the new entity at it.
 * ConvertExternalToJalneLix checks its input and opens the file as a MailMessage. It adds owner,
 * account, source id and direction headers, saves over the original path, and then copies the path
 * and subject. The reverse conversion always throws NotSupportedException. Both conversions rely
 * on the inherited Account being a Microsoft365Account, because the private property casts it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncEngineConvertService :
        DefaultSyncEngineConvertService<JalneLixEmail, Microsoft365Email>, IMicrosoft365EmailSyncEngineConvertService
    {
        public override Task<JalneLixEmail> ConvertExternalToJalneLix(Microsoft365Email externalEntity,
            JalneLixEmail jalneLixEntity = null)
        {
            if (externalEntity == null)
                throw new ArgumentNullException("externalEntity");

            if (String.IsNullOrWhiteSpace(externalEntity.EmlFilePath))
                throw new ArgumentOutOfRangeException("externalEntity", "Microsoft365Email must have EmlFilePath");

            // A missing file and a zero-length file are both rejected here, so the MailMessage
            // below never opens an empty file.
            if (!File.Exists(externalEntity.EmlFilePath) ||
                new FileInfo(externalEntity.EmlFilePath).Length == 0)
                throw new ArgumentOutOfRangeException("externalEntity", "EmlFilePath " + externalEntity.EmlFilePath + " does not exist or vale is zero");

            // Only creation is supported, so a caller that passes an existing entity gets an
            // exception instead of an update.
            if (jalneLixEntity != null)
            {
                throw new ArgumentOutOfRangeException("jalneLixEntity", "jalneLixEntity must be null, as external entities are created and not updated");
            }

            jalneLixEntity = new JalneLixEmail();

            var emlFilePath = externalEntity.EmlFilePath;

            // The finally block disposes the message even when adding a header or saving throws,
            // and the entity is filled only after the save succeeds.
            var message = new MailMessage(emlFilePath);

            try
            {
                message.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.OwnerId),
                    Account.OwnerId.ToString(), true);

                message.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.OwnerAccount),
                    Microsoft365Account.EmailAddress, true);

                message.AddHeader(
                    InternalEmailHeaderType.GetHeaderName(EmailHeaderType.SourceSystemAccountUuid),
                    externalEntity.Id, true);

                // Direction is chosen by folder: when the email's FolderId matches the Id of a
                // configured outgoing sync folder, it is Outgoing. For example, a message from a
                // folder that is not in the list is marked Incoming.
                var userProfileAccountMails = Microsoft365Account.Config.OutgoingEmailSyncFolders;

                var emailDirection =
                    userProfileAccountMails.FirstOrDefault(m => m.Id == externalEntity.FolderId) != null
                        ? EmailDirection.Outgoing
                        : EmailDirection.Incoming;

                message.AddHeader(InternalEmailHeaderType.GetHeaderName(EmailHeaderType.EmailDirection),
                    emailDirection.ToString(), true);

                // Saving back to the same path means the added headers persist in the very file
                // the new entity references.
                message.Save(emlFilePath);
            }
            finally
            {
                message.Dispose();
            }

            // Only the path and subject are set on the entity; owner, account, id and direction
            // travel in the saved file's headers.
            jalneLixEntity.EmlFilePaths.Add(emlFilePath);
            jalneLixEntity.Subject = externalEntity.Subject;

            // All work happens synchronously, so the result is wrapped in a completed task.
            return Task.FromResult(jalneLixEntity);
        }

        public override Task<Microsoft365Email> ConvertJalneLixToExternal(
            JalneLixEmail jalneLixEntity, Microsoft365Email externalEntity = null)
        {
            // we are not yet able to create Microsoft365 entities, hence this method is not implemented
            throw new NotSupportedException();
        }

        #region Private Properties

        /// <summary>
        /// The cast throws InvalidCastException if Account holds any other account type.
        /// </summary>
        private Microsoft365Account Microsoft365Account
        {
            get { return (Microsoft365Account)Account; }
        }

        #endregion
    }
}
