/*
 * Adapts the contact header and contact services to a Task-based interface. Each async method
 * awaits an already-completed task, so its body runs synchronously on the caller's thread and any
 * exception comes back inside the returned task. Header loading takes the Values of the header
 * service's result and maps each one through Convert, keeping its order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Integration
{


    public class ContactSyncService : IContactSyncService
    {
        private readonly IContactSyncHeaderService _contactSyncHeaderService;
        private readonly Client.IContactService _contactService;
        
        public ContactSyncService(IContactSyncHeaderService contactSyncHeaderService, Client.IContactService contactService)
        {
            _contactSyncHeaderService = contactSyncHeaderService;
            _contactService = contactService;
        }

        /// <summary>
        /// Load all contact headers as a list
        /// </summary>
        public async Task<IList<JalneLixContactHeader>> LoadAllHeaders(Guid userId, DateTime modifiedAfter)
        {
            await Task.CompletedTask;
            // ToList makes the list at once, so every Convert call runs inside this method rather
            // than later when the list is read.
            return _contactSyncHeaderService.LoadAll(userId, modifiedAfter).Values.Select(Convert).ToList();
        }

        private JalneLixContactHeader Convert(ContactSyncHeader source)
        {
            var converted = new JalneLixContactHeader
            {
                Id = source.Id,
                Timestamp = source.LastUpdate.GetValueOrDefault(),
                IsRemoved = source.IsRemoved,
                EmailAddresses = source.EmailAddresses
            };
            return converted;
        }

        public async Task<Client.ContactLong> Get(Guid id)
        {
            await Task.CompletedTask;
            return _contactService.Get(id);
        }

        public async Task<Client.ContactLong> Save(Client.ContactLong entity)
        {
            await Task.CompletedTask;
            // Passes false as the service's second flag; Update takes no such flag.
            return _contactService.Save(entity, false);
        }

        public async Task<Client.ContactLong> Update(Client.ContactLong entity)
        {
            await Task.CompletedTask;
            return _contactService.Update(entity);
        }

        public async Task Delete(Guid id)
        {
            await Task.CompletedTask;
            _contactService.Delete(id);
        }
    }
}
