using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Display options for printing a template. It has no equality overrides, so instances compare
    /// by reference.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WaybillTemplateSetting
    {
        /// <summary>
        /// Every flag defaults to false, so a new setting hides each section until it is turned on.
        /// </summary>
        private bool showLogo;
        public bool ShowLogo
        {
            get { return this.showLogo; }
            set { this.showLogo = value; }
        }
        private bool showPickupAt;
        public bool ShowPickupAt
        {
            get { return this.showPickupAt; }
            set { this.showPickupAt = value; }
        }
        private bool showDeliverTo;
        public bool ShowDeliverTo
        {
            get { return this.showDeliverTo; }
            set { this.showDeliverTo = value; }
        }
        private bool showSpecialInstructions;
        public bool ShowSpecialInstructions
        {
            get { return this.showSpecialInstructions; }
            set { this.showSpecialInstructions = value; }
        }
        private bool showPrePaidDeliveries;
        public bool ShowPrePaidDeliveries
        {
            get { return this.showPrePaidDeliveries; }
            set { this.showPrePaidDeliveries = value; }
        }
        private bool showReceivedBy;
        public bool ShowReceivedBy
        {
            get { return this.showReceivedBy; }
            set { this.showReceivedBy = value; }
        }

        private bool showPaymentHistory;
        public bool ShowPaymentHistory
        {
            get { return this.showPaymentHistory; }
            set { this.showPaymentHistory = value; }
        }

        private bool showThirdParty;
        public bool ShowThirdParty
        {
            get { return this.showThirdParty; }
            set { this.showThirdParty = value; }
        }
    }
}
