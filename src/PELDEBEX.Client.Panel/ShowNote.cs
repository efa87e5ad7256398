/*
 * Binds the generic entity display helper to the note form and view model, adding nothing.
 */
using PELDEBEX.Client.Framework.ClientHelper;
using PELDEBEX.Client.Framework.Entity;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class ShowNote : ShowEntity<FrmNote, PELDEBEX.ServerCluster.Module.NoteViewModel>
	{
	}
}
