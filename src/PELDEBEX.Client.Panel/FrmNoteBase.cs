/*
 * Fixes the generic editor form to note view models and note entities.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel {
	public class FrmNoteBase: FrmEditor<NoteViewModel, Note> {

	}
}
