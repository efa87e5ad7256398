/*
 * Plain serializable data holders for SMS work. They carry the arguments for sending one message,
 * the country and recipient settings, and the name of the provider assembly to use.
 */
using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    public class SMSSendDetailArgs
    {
        public SMSSendDetailArgs()
        {
            // New instances default to plain SMS, so a caller that never sets Type sends as SMS.
            Type = SMSType.SMS;
        }

        // could be null
        public Guid? SMSMainId { get; set; }
        public string SMSNumber { get; set; }
        public SMSCustomerInfo CustomerInfo { get; set; }
        public SMSType Type { get; set; }
        public Guid UserId { get; set; }
        public string ToNumber { get; set; }
        public string Body { get; set; }
    }

    [Serializable]
    public class SMSSetting
    {
        public string CurrentCountryCode { get; set; }
        public bool AllowSendSMSToAllPhoneNumbers { get; set; }
    }

    [Serializable]
    public class SMSServerSetting
    {
        /// <summary>
        /// the SMS provider assembly name, example: 'ServerCluster.Utils.SMS.Twilio.dll'
        /// </summary>
        public string SMSProviderName { get; set; }
    }
}
