using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The details tab of the waybill form: the waybill's fields in a property grid. (The waybill editor opens no form in
    /// the first commit: both of its view-model hooks return null.)
    /// </summary>
    public class CtrlWaybillDetails : CtrlWaybillDetailsBase
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public CtrlWaybillDetails()
        {
            Controls.Add(m_grid);
        }

        public override void Bind(WaybillViewModel viewModel)
        {
            base.Bind(viewModel);
            m_grid.SelectedObject = viewModel.Entity;
        }

        public void SetDefaultFocus() => m_grid.Focus();
    }
}
