/*
 * Pushes SMSMain detail messages to front-end users. Each refresh gathers the contacts and
 * companies the SMS is tied to as entities and picks the recipient user ids. It then hands both to
 * the base SendMessage along with the SMS's last message time, under the SMSMainDetails message
 * type.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Core;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Permission;

    public class SMSMainMessageService : EntityMessageService<SMSMain, SMSMainListView, SMSMainMessage>, ISMSMainMessageService
    {
        protected override MessageType MessageType => MessageType.SMSMainDetails;

        public SMSMainMessageService(IPermissionService permissionService,
                                     IPrincipalSharingMapDao principalSharingMapDao)
            : base(permissionService, principalSharingMapDao)
        {
        }

        /// <summary>
        /// Contacts are added first and companies after them, so the list keeps that grouping. An
        /// SMS with no contact or company ids yields an empty list.
        /// </summary>
        protected override IList<Entity> GetRelatedEntities(SMSMain entity)
        {
            IList<Entity> entities = new List<Entity>();
            foreach (Guid contactId in entity.ContactIds)
            {
                Entity contactEntity = new Entity(EntityType.Contact, contactId);
                entities.Add(contactEntity);
            }

            foreach (Guid companyId in entity.CompanyIds)
            {
                Entity contactEntity = new Entity(EntityType.Company, companyId);
                entities.Add(contactEntity);
            }

            return entities;
        }

        /// <summary>
        /// Recipients are resolved here from the SMS id and its owner, whereas in the other
        /// overload the caller supplies them.
        /// </summary>
        public override void RefreshEntity(SMSMain entity)
        {
            // get assignees
            IList<Guid> toUserIds = LoadRelateUserIds(entity.Id, entity.OwnerId);

            // get entities
            IList<Entity> entities = GetRelatedEntities(entity);

            // send to front-end
            SendMessage(entities, entity.LastMessageTime, toUserIds);
        }

        public override void RefreshEntity(IList<Entity> entities, SMSMain entity, IList<Guid> toUserIds)
        {
            // A null entity still sends, with DateTime.MinValue as the timestamp.
            SendMessage(entities, entity?.LastMessageTime ?? DateTime.MinValue, toUserIds);
        }
    }
}
