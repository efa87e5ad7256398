/*
 * Groups waybill options, a delete-after-convert flag and a WaybillTemplateSetting, into one
 * object serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    #region WaybillSetting
    [Serializable]
    [DataContract]
    public class WaybillSetting
    {
        #region get set private values
        private bool _isDeleteAfterConvert;
        [DataMember]
        public bool IsDeleteAfterConvert
        {
            get { return _isDeleteAfterConvert; }
            set { _isDeleteAfterConvert = value; }
        }
        private WaybillTemplateSetting _waybillTemplateSetting;

        [DataMember]
        public WaybillTemplateSetting WaybillTemplateSetting
        {
            get { return _waybillTemplateSetting; }
            set { _waybillTemplateSetting = value; }
        }

        #endregion

        #region Constructor
        public WaybillSetting()
        {
            // A new WaybillSetting starts with these seven Show flags on and IsDeleteAfterConvert
            // false. DataContractSerializer does not run this constructor, so deserialized
            // instances carry only the serialized values.
            WaybillTemplateSetting = new WaybillTemplateSetting
            {
                ShowPickupAt = true,
                ShowSpecialInstructions = true,
                ShowLogo = true,
                ShowPaymentHistory = true,
                ShowDeliverTo = true,
                ShowPrePaidDeliveries = true,
                ShowReceivedBy = true
            };
        }
        #endregion
    }

    #endregion
}
