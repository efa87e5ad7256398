using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// comment control for invoice
    /// </summary>
	public class CtrlInvoiceComment : CtrlComment<InvoiceBaseViewModel, InvoiceBase>
	{
		private IContainer components;

		#region Construtor

		/// <summary>
		/// default constructor
		/// </summary>
		public CtrlInvoiceComment()
        {
            InitializeComponent();
            InitilaizeBinding();
        }
		#endregion Construtor

        #region Private Method

        /// <summary>
        /// iniialize binding
        /// </summary>
        void InitilaizeBinding()
        {
            // Binding against the type first lets the property paths resolve before a real view
            // model arrives.
            m_bdsViewModel.DataSource = typeof(InvoiceBaseViewModel);
            m_bdsEntity.DataSource = m_bdsViewModel;
            // The editor follows the view model's Entity, so a new entity shows up without
            // rebinding.
            m_bdsEntity.DataMember = "Entity";
            // Same wiring as the memo control, but bound to Comment, which keeps the two
            // boxes on separate fields.
            m_txtComment.DataBindings.Add("EditValue", m_bdsEntity, "Comment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }

        #endregion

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
