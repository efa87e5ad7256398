/*
 * Bridges contacts between the Microsoft 365 sync and the contact service. Reads build a
 * JalneLixContact from the stored contact, its company names and its first photo's bytes. Writes
 * turn company names back into company links and photo bytes into uploaded files before storing
 * the contact. Save and Update follow one order: set the owner id in the context header, resolve
 * or create companies by name, prepare the photo, then call the contact service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncJalneLixEntityService :
        DefaultSyncJalneLixEntityService<System.Guid, JalneLixContactHeader, JalneLixContact>,
        IMicrosoft365ContactSyncJalneLixEntityService
    {
        private readonly IContactSyncService m_contactSyncService;
        private readonly ICompanySyncService m_CompanySyncService;
        private readonly BinaryFile.Delegate.ILocalFileTransferClient m_fileTransferClient;
        public Microsoft365ContactSyncJalneLixEntityService(IContactSyncService contactSyncService,
            ICompanySyncService companySyncService, BinaryFile.Delegate.IFileTransferServer fileTransferServer)
        {
            m_contactSyncService = contactSyncService;
            m_CompanySyncService = companySyncService;
            // Photo transfers run under the built-in monitor account name, not under the syncing
            // account.
            m_fileTransferClient =
                new BinaryFile.Delegate.FileTransferClient(fileTransferServer, Module.EmailAccount.BuiltInMonitorAccountName);
        }

        public override async Task<JalneLixContact> Get(Module.AccountBase account, System.Guid id)
        {
            ContactLong contactLongOfDotNet = await m_contactSyncService.Get(id);

            // Only links of type Company are resolved to names; other business entities stay in
            // ContactLong untouched.
            IList<System.Guid> clientIdList = contactLongOfDotNet.BusinessEntities.Where(e => e.EntityType == EntityType.Company).Select(e => e.Id).ToList();
            IList<string> companyNames = await m_CompanySyncService.LoadAllCompanyNames(clientIdList);
            
            // get photo bytes from file transfer server
            byte[] photoBytes = Array.Empty<byte>();
            // The break means only the first photo is fetched; with no photos, PhotoBytes stays an
            // empty array, not null.
            foreach (var photo in contactLongOfDotNet.Photos)
            {
                photoBytes = m_fileTransferClient.GetFileBytes(photo.Photo.BinaryFileId);
                // Kept on the photo so that PreparePhoto can later compare it with the incoming
                // PhotoBytes.
                photo.PictureStream = photoBytes;
                break;
            }

            JalneLixContact jalneLixContact = new JalneLixContact()
            {
                ContactLong = contactLongOfDotNet,
                PhotoBytes = photoBytes
            };
            jalneLixContact.CompanyNames.AddRange(companyNames);
            return jalneLixContact;
        }

        private async Task AssignCompanies(System.Guid ownerId, JalneLixContact entity)
        {
            // A null BusinessEntities list is treated as empty. Existing links are kept, and the
            // set skips a company link that equals one already present by Object.Entity's own
            // equality.
            ISet<Object.Entity> businessEntities = new HashSet<Object.Entity>(entity.ContactLong.BusinessEntities ?? new List<Object.Entity>());
            foreach (string companyName in entity.CompanyNames)
            {
                System.Guid companyId;

                // Guid.Empty from FindByName means no company of that name was found for the
                // owner, so one is created.
                if ((companyId = await m_CompanySyncService.FindByName(ownerId, companyName)) == System.Guid.Empty)
                {
                    companyId = await CreateCompany(ownerId, companyName);
                }

                businessEntities.Add(new Object.Entity(EntityType.Company, companyId));
            }

            // The whole list is replaced, so the set's enumeration order is what gets saved.
            entity.ContactLong.BusinessEntities = businessEntities.ToList();
        }

        private async Task<System.Guid> CreateCompany(System.Guid ownerId, string companyName)
        {
            // The new company is owned by the account owner as a WebUser entity, and its id is
            // taken from the saved result.
            CompanyLong companyLong = new CompanyLong()
            {
                Company = new Company()
                {
                    CompanyName = companyName
                },
                OwnerEntity = new Object.Entity(EntityType.WebUser, ownerId)
            };

            companyLong = await m_CompanySyncService.Save(companyLong);
            return companyLong.Company.Id;
        }

        public override async Task<JalneLixContact> Save(Module.AccountBase account, JalneLixContact entity)
        {
            System.Guid ownerId = account.OwnerId;
            // The owner id is put in the context header before any service call below.
            ContextHeader.AddHeader(HEADER_OWNER_ID, ownerId);
            // Companies are resolved first so their ids are in BusinessEntities when the contact
            // is stored. The photo is uploaded before saving so its BinaryFileId is already in
            // Photos.
            await AssignCompanies(ownerId, entity);
            PreparePhoto(entity);

            ContactLong contactLongOfDotNet = await m_contactSyncService.Save(entity.ContactLong);
            // The result carries only ContactLong, and its PhotoBytes and CompanyNames are left at
            // their defaults.
            return new JalneLixContact() {ContactLong = contactLongOfDotNet};
        }

        /// <summary>
        /// Same steps as Save, ending in the contact service's Update instead.
        /// </summary>
        public override async Task<JalneLixContact> Update(Module.AccountBase account, JalneLixContact entity)
        {
            System.Guid ownerId = account.OwnerId;
            ContextHeader.AddHeader(HEADER_OWNER_ID, ownerId);
            await AssignCompanies(ownerId, entity);
            PreparePhoto(entity);

            ContactLong contactLongOfDotNet = await m_contactSyncService.Update(entity.ContactLong);
            return new JalneLixContact() {ContactLong = contactLongOfDotNet};
        }

        public override  Task Delete(Module.AccountBase account, Guid id)
        {
            ContextHeader.AddHeader(HEADER_OWNER_ID, account.OwnerId);
            return m_contactSyncService.Delete(id);
        }

        public override Guid GetId(JalneLixContact entity)
        {
            return entity.ContactLong.Contact.Id;
        }

        public override JalneLixContactHeader GetEntityHeader(Module.AccountBase account, JalneLixContact entity, bool isDeleteOperation)
        {
            // IsRemoved comes only from the caller's flag, and each email is reduced to its
            // address string.
            return new JalneLixContactHeader()
            {
                Id = entity.ContactLong.Contact.Id,
                Timestamp = entity.ContactLong.Timestamp,
                EmailAddresses = entity.ContactLong.EmailAddresses.Select(m => m.Email).ToList(),
                IsRemoved = isDeleteOperation
            };
        }

        /// <summary>
        /// Decides photo changes from HasPhoto and the first stored photo. For example, if the
        /// stored bytes differ from PhotoBytes, that photo is marked Update and a new one is
        /// appended as New. Equal bytes cause no upload, and no stored photo means just an upload.
        /// </summary>
        private void PreparePhoto(JalneLixContact entity)
        {
            if (entity.HasPhoto)
            {
                if (entity.ContactLong.Photos.Count > 0)
                {
                    if (!entity.ContactLong.Photos[0].PictureStream.EqualTo(entity.PhotoBytes))
                    {
                        entity.ContactLong.Photos[0].PictureChangeType = Object.ChangeType.Update;
                        UploadPhoto(entity);
                    }
                }
                else
                {
                    UploadPhoto(entity);
                }
            }
            else
            {
                // user removes photo, we need to handle this situation
                if (entity.ContactLong.Photos.Count > 0)
                {
                    // Without a new photo, the existing first photo is only marked Update and
                    // nothing is appended.
                    entity.ContactLong.Photos[0].PictureChangeType = Object.ChangeType.Update;
                }
            }
        }
        
        private void UploadPhoto(JalneLixContact entity)
        {
            Object.Entity photoEntity = new Object.Entity()
            {
                EntityType = EntityType.Contact
            };
            // The owning entity carries only its type and no id.
            BinaryFile.Delegate.TransferFileInfo transferFileInfo = new BinaryFile.Delegate.TransferFileInfo(Disk.GetTempFileName(".png"), photoEntity, BinaryFileUploadType.ContactPhoto);
            
            Guid photoBinaryFileId = m_fileTransferClient.UploadFileBytes(transferFileInfo, entity.PhotoBytes);
            
            PhotoLong photoLong = new PhotoLong()
            {
                Photo = new Photo()
                {
                    BinaryFileId = photoBinaryFileId
                },
                PictureChangeType = Object.ChangeType.New
            };
            // Appended after any existing photos, so a changed photo sends both the old one marked
            // Update and this one marked New.
            entity.ContactLong.Photos.Add(photoLong);
        }
    }
}
