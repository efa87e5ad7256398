/*
 * Pairs one SMSMain entity with its SMSDetail records for a single-conversation view, and uses the
 * customer's name as the title.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class SMSMainViewModel : ViewModelBase<SMSMain>
    {
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes to that list show
        /// through SMSDetails.
        /// </summary>
        readonly IList<SMSDetail> smsDetails;

        public SMSMainViewModel(SMSMain smsMain, IList<SMSDetail> smsDetails) : base(smsMain)
        {
            this.smsDetails = smsDetails;
        }

        public override string Title
        {
            // Returns null when Entity is null, because of the null-conditional read.
            get { return this.Entity?.CustomerName; }
        }

        [DataMember]
        public IList<SMSDetail> SMSDetails
        {
            get { return smsDetails; }
        }

    }
}
