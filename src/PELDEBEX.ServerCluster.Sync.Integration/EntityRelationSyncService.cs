using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public class EntityRelationSyncService : IEntityRelationSyncService
	{
		private readonly IEntityRelationService _entityRelationService;

		public EntityRelationSyncService(IEntityRelationService entityRelationService)
		{
			_entityRelationService = entityRelationService;
		}

		/// <inheritdoc />
		public async Task<EntityRelation> Save(EntityRelation entityRelation)
		{
			await Task.CompletedTask;

			// Save runs synchronously on the calling thread; the awaited completed task only
			// satisfies the async signature and never yields.
			return _entityRelationService.Save(entityRelation);
		}
	}
}
