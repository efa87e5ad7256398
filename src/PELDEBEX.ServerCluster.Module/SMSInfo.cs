/*
 * Serializable pair bundling an SMSMain record with one SMSDetail.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    public class SMSInfo
    {
        public SMSMain SMSMain { get; set; }
        public SMSDetail SMSDetail { get; set; }
    }
}
