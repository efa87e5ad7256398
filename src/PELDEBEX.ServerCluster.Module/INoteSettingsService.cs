/*
 * Reads and stores note settings; Get takes no key or filter.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteSettingsService
	{
		NoteSettings Get();
		void SaveOrUpdate(NoteSettings noteSettings);
	}
}
