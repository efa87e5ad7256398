/*
 * Sends refresh messages for phones through the generic entity message service. A message covers
 * the phone's related contacts and companies, is stamped with the phone's end time, and goes to
 * the users loaded for the phone.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Core;
using System;
using Entity = PELDEBEX.ServerCluster.Object.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneMessageService : EntityMessageService<Phone, PhoneListView, PhoneMessage>, IPhoneMessageService
    {
        #region construction

        public PhoneMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao)
            : base(permissionService, principalSharingMapDao)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// The base class receives PhoneRefresh as the message type for this service through this
        /// override.
        /// </summary>
        protected override MessageType MessageType => MessageType.PhoneRefresh;

        #endregion


        #region methods

        public override void RefreshEntity(Phone entity)
        {
            // The owner id is placed in the context header before the user lookup and message send
            // that follow.
            PELDEBEX.Utils.Common.ContextHeader.AddHeader("NonMatterUsersAccess", entity.OwnerId);
            // load the list of users who should be refresh with this object.
            IList<Guid> toUserIds = LoadRelateUserIds(entity.Id, entity.OwnerId);
            // get the list of related objects.
            IList<PELDEBEX.ServerCluster.Object.Entity> relatedEntities = GetRelatedEntities(entity);
            
            SendMessage(relatedEntities, entity.EndTime, toUserIds);
        }

        public override void RefreshEntity(IList<PELDEBEX.ServerCluster.Object.Entity> entities, Phone entity, IList<Guid> toUserIds)
        {
            // When no phone is given, DateTime.MinValue takes the place of the end time, and the
            // caller's entities and user ids are sent as they are.
            SendMessage(entities, entity?.EndTime ?? DateTime.MinValue, toUserIds);
        }

        protected override IList<PELDEBEX.ServerCluster.Object.Entity> GetRelatedEntities(Phone entity)
        {
            // Contacts are added before companies, and duplicate ids are kept. For example, two
            // contact ids and one company id give three entries in that order.
            IList<PELDEBEX.ServerCluster.Object.Entity> relatedEntities = new List<PELDEBEX.ServerCluster.Object.Entity>();
            foreach (Guid id in entity.ContactIds)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity= new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact,id);
                relatedEntities.Add(relatedEntity);
            }

            foreach (Guid id in entity.CompanyIds)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, id);
                relatedEntities.Add(relatedEntity);
            }

            return relatedEntities;
        }

        #endregion

    }
}
