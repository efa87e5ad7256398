/*
 * Pairs a tag-configuration view model supplied by the caller with a value-configuration view
 * model that it creates itself, and keeps the second in step with the first. RefreshValueViewModel
 * does this in three steps: it pushes the current tag infos, then refreshes data for each entity
 * phone info, then drops data for entity ids that are no longer listed.
 */
namespace PELDEBEX.Client.Panel {
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// 批量短信窗口视图模型
    /// </summary>
    [DataContract]
    [Serializable]
    public class FrmBulkSMSViewModel : ViewModelBase {
        private readonly CtrlBulkSMSTagConfigViewModel m_ctrlBulkSMSTagConfigViewModel;

        private readonly CtrlBulkSMSValueConfigViewModel m_ctrlBulkSMSValueConfigViewModel;

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmBulkSMSViewModel(CtrlBulkSMSTagConfigViewModel ctrlBulkSMSTagConfigViewModel) {
            this.m_ctrlBulkSMSTagConfigViewModel = ctrlBulkSMSTagConfigViewModel;
            this.m_ctrlBulkSMSValueConfigViewModel = new CtrlBulkSMSValueConfigViewModel();
        }

        public CtrlBulkSMSTagConfigViewModel CtrlBulkSMSTagConfigViewModel {
            get { return this.m_ctrlBulkSMSTagConfigViewModel; }
        }

        public CtrlBulkSMSValueConfigViewModel CtrlBulkSMSValueConfigViewModel {
            get { return this.m_ctrlBulkSMSValueConfigViewModel; }
        }

        public void RefreshValueViewModel() {
            this.CtrlBulkSMSValueConfigViewModel.RefreshBulkSMSTagInfos(this.CtrlBulkSMSTagConfigViewModel.CtrlSMSTagViewModel.TagInfos);
            foreach (CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo item in this.CtrlBulkSMSTagConfigViewModel.EntityPhoneInfos) {
                this.CtrlBulkSMSValueConfigViewModel.RefreshData(item);
            }
            // Ids come from the same EntityPhoneInfos list the loop just walked, so data for an
            // entity that has left that list since the last refresh is removed here.
            this.CtrlBulkSMSValueConfigViewModel.RemoveUnusedData(this.CtrlBulkSMSTagConfigViewModel.EntityPhoneInfos.Select(m => m.EntityItem.Id));
        }
    }
}
