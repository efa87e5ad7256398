/*
 * Wraps a phone entity service and a phone message service: reads and the existence check pass
 * straight through to the entity service, while an update of phone addition data is wrapped in
 * message work. The update resolves the owner, collects related user ids, writes the change,
 * rereads the list view and passes it with those ids to the message service. Both services are
 * held by the base class as m_entityService and m_entityMessageService.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class PhoneServiceProxy
        : EntityServiceProxy<Phone, PhoneListView, IPhoneService, IPhoneMessageService>, IPhoneService
    {
        public PhoneServiceProxy(IPhoneService phoneService, IPhoneMessageService phoneMessageService)
            : base(phoneService, phoneMessageService)
        { 
            
        }

        public PhoneAddition GetPhoneAddition(Guid phoneId)
        {
            return m_entityService.GetPhoneAddition(phoneId);
        }

        public IList<Phone> GetRelatedPhones(Guid ownerId, string phoneNumber)
        {
            return m_entityService.GetRelatedPhones(ownerId, phoneNumber);
        }

        public bool Exists(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber, Guid ownerId, ItemDirection direction)
        {
            return m_entityService.Exists(startTime, endTime, sourceNumber, destinationNumber, ownerId, direction);
        }

        public PhoneAddition Update(PhoneAddition phoneAddition)
        {
            // Related user ids are captured before the write, from the record's state prior to the
            // update; the list view is read after the write, so the message carries the updated
            // data.
            Guid ownerId = m_entityService.GetOwnerId(phoneAddition.Id);
            IList<Guid> relateUserIds = m_entityMessageService.LoadRelateUserIds(phoneAddition.Id, ownerId);
            PhoneAddition phoneAdditionUpdated = m_entityService.Update(phoneAddition);
            PhoneListView phoneListView = m_entityService.GetListView(phoneAddition.Id);
            m_entityMessageService.OnUpdated(phoneListView, relateUserIds);
            return phoneAdditionUpdated;

        }

        public IList<PhoneAddition> LoadPhoneAdditions(DateTime startTime, DateTime endTime, string sourceNumber, string destinationNumber)
        {
            return m_entityService.LoadPhoneAdditions(startTime, endTime, sourceNumber, destinationNumber);
        }

    }
}
