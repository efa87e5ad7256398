using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// sharing control for invoice
    /// </summary>
	public class CtrlInvoiceSharing : CtrlSharing<InvoiceBaseViewModel,InvoiceBase>
	{
		/// <summary>
		/// Stays null here because this InitializeComponent never creates a container; the null
		/// check in Dispose covers that.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Construtor

		/// <summary>
		/// default constructor
		/// </summary>
		public CtrlInvoiceSharing()
		{
			// All sharing behaviour comes from the base class; this only sets up the designer
			// layout.
			InitializeComponent();	
		}

		#endregion Construtor

		/// <summary>
		/// dispose
		/// </summary>
		/// <param name="disposing">disposing</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtrlInvoiceSharing";
			this.Size = new System.Drawing.Size(451, 276);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
