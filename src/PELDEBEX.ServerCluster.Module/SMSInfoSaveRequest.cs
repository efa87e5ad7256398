/*
 * Serializable input bundling the values for saving an SMS: main-record numbers, customer info and
 * the fields SMSDetail also carries. SMSMainId is nullable, so a request may carry no main id.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    public class SMSInfoSaveRequest
    {
        public Guid? SMSMainId { get; set; }
        public string SMSNumber { get; set; }
        public string CustomerNumber { get; set; }
        public SMSCustomerInfo CustomerInfo { get; set; }
        public SMSType Type { get; set; }
        public bool IsIncoming { get; set; }
        public Guid UserId { get; set; }
        public string Body { get; set; }
        public bool IsRead { get; set; }
        public bool IsDraft { get; set; }
        public SMSStatus Status { get; set; }
        public DateTime SendOn { get; set; }
        public string FailedReason { get; set; }
    }
}
