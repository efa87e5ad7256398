/*
 * Acts as the JalneLix-side entity service for Microsoft 365 email sync, where only Save does
 * anything and it stores nothing.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncJalneLixEntityService : DefaultSyncJalneLixEntityService<Guid, JalneLixEmailHeader, JalneLixEmail>,
        IMicrosoft365EmailSyncJalneLixEntityService
    {
        public override Task<JalneLixEmail> Get(AccountBase account, Guid id)
        {
            // Get, Update and Delete all throw NotSupportedException, so callers can use only Save
            // on this side.
            throw new NotSupportedException();
        }

        public override async Task<JalneLixEmail> Save(AccountBase account, JalneLixEmail entity)
        {
            // Returns the entity unchanged and persists nothing, so the sync sees every save as
            // succeeding.
            await Task.CompletedTask;
            return entity;
        }

        public override Task<JalneLixEmail> Update(AccountBase account, JalneLixEmail entity)
        {
            throw new NotSupportedException();
        }

        public override Task Delete(AccountBase account, Guid id)
        {
            throw new NotSupportedException();
        }

        public override Guid GetId(JalneLixEmail entity)
        {
            return entity.Id;
        }

        public override JalneLixEmailHeader GetEntityHeader(AccountBase account, JalneLixEmail entity, bool isDeleteOperation)
        {
            return new JalneLixEmailHeader
            {
                Id = entity.Id,
                Timestamp = DateTime.UtcNow,
                IsRemoved = isDeleteOperation
            };
        }
    }
}
