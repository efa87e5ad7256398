/*
 * Declares what a host supplies to a CtrlBaseTreeList<T>: a DataTable, a step that fills a DataRow
 * from args, args and column setup, and visibility and filtering checks.
 */
using System.Data;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using PELDEBEX.Client.Framework.BaseTreeList;

namespace PELDEBEX.Library.BaseTreeList {
    /// <summary>
    /// TreeListHost
    /// </summary>
    /// <typeparam name="T">類型</typeparam>
    public interface ITreeListHost<T> where T : IBaseTreeListArgs {
        /// <summary>
        /// 控制項
        /// </summary>
        CtrlBaseTreeList<T> TreeList { get; }
        DataTable GetDataTable();
        /// <summary>
        /// Takes an existing DataRow to work on; the interface leaves the meaning of the bool
        /// result to each implementer.
        /// </summary>
        bool GetDataRow(T args, DataRow row);
        void InitArgs();
        void CustomizeColumns();
        void AfterInit();
        bool IsArgsVisible(T args);
        bool IsFilteringAllowed();
    }
}
