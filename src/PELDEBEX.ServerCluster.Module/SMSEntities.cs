using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A message received from the SMS provider and how far it was handled.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("JalneLixSMSCapture")]
    public class JalneLixSMSCapture : ObjectBase
    {
        [DataMember][Field("RealId")]
        public string RealId { get; set; }

        [DataMember][Field("Status")]
        public JalneLixSMSCaptureStatus Status { get; set; }

        [DataMember][Field("Data")]
        public string Data { get; set; }
    }

    /// <summary>
    /// The SMS provider account, kept as a server setting with its secret encrypted.
    /// </summary>
    [Serializable]
    [DataContract]
    public class JalneLixSMSSetting
    {
        [DataMember]
        public string AccessKey { get; set; }

        [DataMember]
        public string AccessSecret { get; set; }

        [DataMember]
        public string EncryptedAccessSecret { get; set; }
    }

    /// <summary>
    /// A text message to send.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSSendRequest
    {
        [DataMember]
        public string FromNumber { get; set; }

        [DataMember]
        public string ToNumber { get; set; }

        [DataMember]
        public string Body { get; set; }
    }

    /// <summary>
    /// The message as the provider sent it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSSendResponse
    {
        [DataMember]
        public SMSMessage SMSMessage { get; set; }
    }

    /// <summary>
    /// A text message that arrived.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSMessageReceivedEventArgs : EventArgs
    {
        [DataMember]
        public SMSMessage SMSMessage { get; set; }
    }

    /// <summary>
    /// The phone numbers of the SMS account.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSLoadAllPhoneNumbersResponse
    {
        [DataMember]
        public IList<string> PhoneNumbers { get; set; }
    }

    /// <summary>
    /// A text message as the SMS provider reports it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SMSMessage
    {
        [DataMember]
        public string MessageId { get; set; }

        [DataMember]
        public string FromNumber { get; set; }

        [DataMember]
        public string ToNumber { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public DateTime ReceivedAt { get; set; }
    }
}
