/*
 * Adapts a Microsoft 365 contact API to the generic sync service, pairing each contact with its
 * photo bytes. Every operation casts the account to Microsoft365Account, takes its token id and
 * passes it to the injected API. Save and Update write the contact first, then handle the photo
 * using the id the API returns. GetId and GetEntityHeader read fields of the wrapped contact for
 * change tracking.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.Graph.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncExternalEntityService
        : DefaultSyncExternalEntityService<string, Microsoft365ContactHeader, Microsoft365Contact>,
          IMicrosoft365ContactSyncExternalEntityService
    {
        /// <summary>
        /// Every operation delegates to this API; it is set only in the constructor.
        /// </summary>
        private IMicrosoft365ContactApiService m_api;
        /// <summary>
        /// Static logger whose category is this class's type, found through reflection.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        public Microsoft365ContactSyncExternalEntityService(IDateTime dateTime, IMicrosoft365ContactApiService api) : base(dateTime)
        {
            m_api = api;
        }

        public override async Task<Microsoft365Contact> Get(PELDEBEX.ServerCluster.Module.AccountBase account, string id)
        {
            // The cast throws for any other AccountBase subtype; the other methods cast the same
            // way.
            var sAccount = (Microsoft365Account)account;
            var accountId = sAccount.Token.Id;

            // Graph'ten contact bilgisi al
            var contact = await m_api.Get(accountId, id);

            // Fotoğrafı ayrı olarak al
            var photoBytes = await m_api.GetPhoto(sAccount.Token.Id, id);

            // PhotoBytes holds whatever GetPhoto returned, which Update treats as possibly null.
            return new Microsoft365Contact
            {
                Contact = contact,
                PhotoBytes = photoBytes
            };
        }

        public override async Task<Microsoft365Contact> Save(PELDEBEX.ServerCluster.Module.AccountBase account, Microsoft365Contact entity)
        {
            var sAccount = (Microsoft365Account)account;
            var accountId = sAccount.Token.Id;

            // Contact'ı kaydet
            var createdContact = await m_api.Save(accountId, entity.Contact);

            // Eğer fotoğraf varsa yükle
            if (entity.HasPhoto)
            {
                // A failed photo upload is only logged, so the contact stays saved and the refetch
                // below still runs.
                try
                {
                    await m_api.UpdatePhoto(accountId, createdContact.Id, entity.PhotoBytes);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error while updating contact photo {id}", createdContact.Id);
                }

                // Photo yüklendikten sonra contact'ı tekrar al (güncel hali için)
                createdContact = await m_api.Get(accountId, createdContact.Id);
            }

            // PhotoBytes is copied from the input entity rather than read back from the API.
            return new Microsoft365Contact { Contact = createdContact, PhotoBytes = entity.PhotoBytes };
        }

        public override async Task<Microsoft365Contact> Update(PELDEBEX.ServerCluster.Module.AccountBase account, Microsoft365Contact entity)
        {
            var sAccount = (Microsoft365Account)account;
            var accountId = sAccount.Token.Id;

            // Contact'ı güncelle
            var updatedContact = await m_api.Update(accountId, entity.Contact);

            // Fotoğraf varsa güncelle
            if (entity.HasPhoto)
            {
                // Unlike Save, a photo failure here is not caught, so it propagates after the
                // contact has already been updated.
                await m_api.UpdatePhoto(accountId, updatedContact.Id, entity.PhotoBytes);
            }
            else
            {
                // Fotoğraf yoksa mevcut fotoğrafı kontrol et ve sil
                var existingPhoto = await m_api.GetPhoto(accountId, updatedContact.Id);
                // The delete runs only when a photo exists, so a contact that never had one costs
                // a single read.
                if (existingPhoto != null)
                {
                    await m_api.DeletePhoto(accountId, updatedContact.Id);
                }
            }

            return new Microsoft365Contact { Contact = updatedContact, PhotoBytes = entity.PhotoBytes };
        }

        public override async Task Delete(PELDEBEX.ServerCluster.Module.AccountBase account, string id)
        {
            var sAccount = (Microsoft365Account)account;
            var accountId = sAccount.Token.Id;

            await m_api.Delete(accountId, id);
        }

        public override string GetId(Microsoft365Contact entity)
        {
            // Throws if Contact is null.
            return entity.Contact.Id;
        }

        public override Microsoft365ContactHeader GetEntityHeader(PELDEBEX.ServerCluster.Module.AccountBase account, Microsoft365Contact entity, bool isDeleteOperation)
        {
            // When Graph gives no LastModifiedDateTime, Timestamp falls back to the current UTC
            // time, so that contact looks newly changed every time a header is built.
            // EmailAddresses is enumerated directly, so a null collection throws.
            // isDeleteOperation affects only IsRemoved.
            return new Microsoft365ContactHeader
            {
                Id = entity.Contact.Id,
                Timestamp = entity.Contact.LastModifiedDateTime?.UtcDateTime ?? DateTime.UtcNow,
                IsRemoved = isDeleteOperation,
                EmailAddresses = entity.Contact.EmailAddresses.Select(m=> m.Address).ToList()
            };
        }
    }
}
