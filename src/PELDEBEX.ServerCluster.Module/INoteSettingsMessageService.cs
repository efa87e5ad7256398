/*
 * Declares the callback through which note settings changes are announced.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
	public interface INoteSettingsMessageService
	{
		void OnChanged(NoteSettings noteSettings);
	}
}
