using System.Windows.Forms;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// User control chia sẻ Waybill.
	/// </summary>
	public class CtrlWaybillSharing : CtrlSharing<WaybillViewModel, Waybill>
	{
		/// <summary>
		/// Holds components for disposal; nothing is added to it here.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Khởi tạo control.
		/// </summary>
		public CtrlWaybillSharing()
		{
			// The designer method is empty, so the sharing UI comes from the base class.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		}
	}
}
