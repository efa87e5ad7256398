/*
 * Wraps an InvoiceBase for display and edit tracking: the title is the invoice number, and each
 * time the entity changes the view model subscribes to the billing and shipping addresses, so any
 * property change on either marks it as changed.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceBaseViewModel : ViewModelBase<InvoiceBase>
    {
        public InvoiceBaseViewModel(InvoiceBase invoiceBase) : base(invoiceBase)
        {

        }
        public override string Title
        {
            get
            {
                return this.Entity?.InvoiceNumber;
            }
        }
        protected override void OnEntityChanged()
        {
            base.OnEntityChanged();
            // Each address is checked on its own because either may be null.
            if (this.Entity?.BillingAddress!=null)
            {
                this.Entity.BillingAddress.PropertyChanged += Address_Changed;
            }
            if (this.Entity?.ShippingAddress!=null)
            {
                this.Entity.ShippingAddress.PropertyChanged += Address_Changed;
            }
        }
        void Address_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.IsChanged = true;
        }
    }
}
