using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    // Customize code by adding to this file. Do not modify generated files since they will be overwritten.
    public class NoteMessageService : EntityMessageService<Note, NoteListView, NoteMessage>, INoteMessageService
    {
        
        /// <summary>
        /// This tags every message this service sends as a note message. Changing it changes how
        /// receivers classify the message.
        /// </summary>
        protected override MessageType MessageType
        {
            get
            {
                return MessageType.Note;
            }
        }


        //GeneratedByCode
        public NoteMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao)
            : base(permissionService, principalSharingMapDao)
        {
        }

        
        // Override this method to get related entities. Entities are aggregated and
        // sent to each user's device so they don't need to query for them.  If the device does
        // not have an entity when an edit needs to be display a query will get the entity.
        protected override System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> GetRelatedEntities(Note entity)
        {
            // The list starts empty, so a note with no contacts or companies sends no related
            // entities.
            IList<PELDEBEX.ServerCluster.Object.Entity> entities = new List<PELDEBEX.ServerCluster.Object.Entity>();

            // Contacts are added before companies. A contact id listed twice is added twice,
            // because nothing removes duplicates.
            foreach (Guid contactId in entity.ContactIds)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, contactId);
                entities.Add(relatedEntity);
            }
            
            // Companies are tagged with the Company type so receivers can tell them apart from
            // contacts that share the same id shape.
            foreach (Guid companyId in entity.CompanyIds)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, companyId);
                entities.Add(relatedEntity);
            }
            
            // Only type and id are sent here. Devices that lack an entity will fetch it when they
            // need to show it.
            return entities;
        }
    }
}
