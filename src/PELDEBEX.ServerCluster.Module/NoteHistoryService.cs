using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	// Service for NoteHistory entity.
	// GeneratedByCode
	public class NoteHistoryService : @EntityHistoryService<NoteHistory>, INoteHistoryService
	{

		// GeneratedByCode
		public NoteHistoryService(INoteHistoryDao noteHistoryDao)
			: base(noteHistoryDao)
		{
		}
	}
}
