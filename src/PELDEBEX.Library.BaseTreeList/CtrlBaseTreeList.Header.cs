using DevExpress.XtraTreeList;
using PELDEBEX.Client.Framework.BaseTreeList;

namespace PELDEBEX.Library.BaseTreeList
{
    public partial class CtrlBaseTreeList<T> where T : IBaseTreeListArgs
    {
        /// <summary>Column headers keep their default look: the event is left unhandled.</summary>
        private void CtrlBaseTreeList_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }
    }
}
