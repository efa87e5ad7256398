/*
 * Declares one asynchronous operation that saves an EntityRelation and returns an EntityRelation.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IEntityRelationSyncService
	{
		Task<EntityRelation> Save(EntityRelation entityRelation); // method
	}
}
