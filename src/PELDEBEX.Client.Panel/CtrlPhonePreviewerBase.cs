/*
 * Declares a previewer control bound to phone list rows and phone records.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel {
    public class CtrlPhonePreviewerBase : CtrlBasePreviewer<PhoneListView, Phone> {
        public CtrlPhonePreviewerBase() {}
    }
}
