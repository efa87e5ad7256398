/*
 * Comment tab for tasks that reuses the generic comment control and links its text box to the task
 * entity's Comment through two chained binding sources.
 */
namespace PELDEBEX.Client.Panel {
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.MetaData;

    public partial class CtrlTaskComment : CtrlComment<TaskViewModel, PELDEBEX.ServerCluster.Module.Task> {
        public CtrlTaskComment() {
            InitializeComponent();
            InitializeBindings();
        }

        private void InitializeBindings() {
            this.m_bdsViewModel.DataSource = typeof(PELDEBEX.ServerCluster.Module.TaskViewModel);
            this.m_bdsEntity.DataSource = this.m_bdsViewModel;
            this.m_bdsEntity.DataMember = "Entity";
            // OnPropertyChanged writes each edit to Entity.Comment at once rather than on
            // validation, and formatting is enabled for the binding.
            this.m_txtComment.DataBindings.Add("Text", this.m_bdsEntity, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
