/*
 * Local contact store for the WordPress contact sync, reading, saving, updating and deleting
 * ContactLong through IContactService. Get replaces a missing Extension or IMAccount with an empty
 * one, and Save and Update return their result through Get. Delete silently skips contacts tied to
 * opportunities. Distinctions are always empty, and Initialize does nothing.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactService : IWordPressSyncJalneLixContactService
    {
        private readonly IContactService contactService;
        private readonly IEntityRelationService entityRelationService;

        public WordPressSyncJalneLixContactService(IContactService contactService, IEntityRelationService entityRelationService)
        {
            this.contactService = contactService;
            this.entityRelationService = entityRelationService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
            //不处理
        }

        public ContactLong Get(System.Guid id)
        {
            ContactLong contactLong = contactService.Get(id);
            if (contactLong.Extension == null)
            {
                contactLong.Extension = new ContactExtension();
            }

            if (contactLong.IMAccount == null)
            {
                // The new account is marked as belonging to a contact; its other fields keep their
                // defaults.
                contactLong.IMAccount = new IMAccount()
                {
                    EntityType = EntityType.Contact
                };
            }
            return contactLong;
        }

        // Saved and updated contacts are read back as stored, so the sync pairs them with the time they were stored at.
        public ContactLong Save(ContactLong entity)
        {
            var id = contactService.Save(entity, true).Contact.Id;
            // The replicate mode (a header of the flow) holds for that save alone: the pass's later saves on this thread are stamped.
            ContextHeader.AddHeader("ReplicateMode", false);
            return Get(id);
        }

        public ContactLong Update(ContactLong entity)
        {
            // Reloads the updated contact by id, like Save, so Extension and IMAccount come back
            // filled.
            return Get(contactService.Update(entity).Contact.Id);
        }

        public void Delete(System.Guid id)
        {
            // First guard: a Default relation from this contact to any Opportunity blocks
            // deletion. The method returns without error, so the caller cannot tell the contact
            // was kept.
            var oppIds = entityRelationService.ListAllIds(EntityType.Contact, id, EntityType.Opportunity, EntityRelationType.Default);
            if (oppIds.Count > 0)
            {
                //存在Opportunity中主角则不能删除
                return;
            }
            // Second guard: a Contact_Opportunity relation from this contact to a contact also
            // blocks deletion.
            var oppRelaIds = entityRelationService.ListAllIds(EntityType.Contact, id, EntityType.Contact, EntityRelationType.Contact_Opportunity);
            if (oppRelaIds.Count > 0)
            {
                //是绑定主角则不能删除
                return;
            }
            contactService.Delete(id);
        }

        public IList<string> GetDistinction(ContactLong entity)
        {
            // Always empty, so no contact gets a distinction key from this method whatever it
            // contains.
            return new List<string>();
        }
    }
}
