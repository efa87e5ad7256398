using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// memo control for invoice
    /// </summary>
    public class CtrlInvoiceMemo : CtrlComment<InvoiceBaseViewModel, InvoiceBase>
    {
        /// <summary>
        /// Only holds the designer's container; the editors and binding sources come from the base
        /// comment control.
        /// </summary>
        private IContainer components;

        #region Construtor

        /// <summary>
        /// default constructor
        /// </summary>
        public CtrlInvoiceMemo()
        {
            InitializeComponent();
            InitializeBinding();
        }
        #endregion Construtor

        #region Private Method
        /// <summary>                                                           
        /// init
        /// </summary>
        private void InitializeBinding()
        {
            // A type as data source lets the bindings resolve property names before any view model
            // instance is assigned.
            m_bdsViewModel.DataSource = typeof(InvoiceBaseViewModel);
            m_bdsEntity.DataSource = m_bdsViewModel;
            // The editor binds to the view model's Entity, so replacing Entity on the view
            // model re-points the editor without rebinding.
            m_bdsEntity.DataMember = "Entity";
            // OnPropertyChanged writes each edit straight into Memo instead of waiting for
            // the editor to lose focus.
            m_txtComment.DataBindings.Add("EditValue", m_bdsEntity, "Memo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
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
