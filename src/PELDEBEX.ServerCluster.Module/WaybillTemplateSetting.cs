/*
 * Holds eight on/off print options for a waybill template, each a private bool field behind a
 * public data-member property. There is no validation and no equality override. A new instance has
 * every option set to false, and two instances compare by reference.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class WaybillTemplateSetting
    {
        /// <summary>
        /// The DataMember attribute is on the property, so a data-contract serializer reads and
        /// writes this field through the getter and setter.
        /// </summary>
        private bool showLogo;
        [DataMember]
        public bool ShowLogo
        {
            get { return this.showLogo; }
            set { this.showLogo = value; }
        }
        private bool showPickupAt;
        [DataMember]
        public bool ShowPickupAt
        {
            get { return this.showPickupAt; }
            set { this.showPickupAt = value; }
        }
        private bool showDeliverTo;
        [DataMember]
        public bool ShowDeliverTo
        {
            get { return this.showDeliverTo; }
            set { this.showDeliverTo = value; }
        }
        private bool showSpecialInstructions;
        [DataMember]
        public bool ShowSpecialInstructions
        {
            get { return this.showSpecialInstructions; }
            set { this.showSpecialInstructions = value; }
        }
        private bool showPrePaidDeliveries;
        [DataMember]
        public bool ShowPrePaidDeliveries
        {
            get { return this.showPrePaidDeliveries; }
            set { this.showPrePaidDeliveries = value; }
        }
        private bool showReceivedBy;
        [DataMember]
        public bool ShowReceivedBy
        {
            get { return this.showReceivedBy; }
            set { this.showReceivedBy = value; }
        }

        /// <summary>
        /// Each flag is independent: setting one changes no other option.
        /// </summary>
        private bool showPaymentHistory;
        [DataMember]
        public bool ShowPaymentHistory
        {
            get { return this.showPaymentHistory; }
            set { this.showPaymentHistory = value; }
        }

        private bool showThirdParty;
        [DataMember]
        public bool ShowThirdParty
        {
            get { return this.showThirdParty; }
            set { this.showThirdParty = value; }
        }
    }
}
