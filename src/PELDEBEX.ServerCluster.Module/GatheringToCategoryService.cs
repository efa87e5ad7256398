/*
 * Binds the generic object service to the gathering-to-category data access object; all behaviour
 * comes from ObjectService.
 */
using System.Security.Principal;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
	public class GatheringToCategoryService : ObjectService<GatheringToCategory>, IGatheringToCategoryService
	{
		public GatheringToCategoryService(IGatheringToCategoryDao gatheringToCategoryDao) : base(gatheringToCategoryDao)
		{
		}
	}
}
