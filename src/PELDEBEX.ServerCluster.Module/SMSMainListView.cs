/*
 * Flattens an SMSMain into a row object for SMS list screens, copying the conversation summary,
 * the customer fields, the status and the audit columns in one constructor pass. Each copied value
 * is written through its property setter, so it goes through the base class's SetValue rather than
 * straight into the backing field. Only the properties marked DataMember are part of the data
 * contract; the m_ fields behind them carry no such attribute. ToString builds a short customer
 * label for display.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class SMSMainListView : EntityListView
    {
        string m_smsNumber;
        string m_customerName;
        string m_customerNumber;
        bool m_isKnown;
        bool m_isRead;
        DateTime m_lastMessageTime;
        string m_lastMessageSummary;

        MainSMSStatus m_status;

        /// <summary>
        /// Leaves every field at its default value: null strings, false flags, DateTime.MinValue
        /// and the enum's zero value.
        /// </summary>
        public SMSMainListView()
        {
        }

        /// <summary>
        /// Reads smsMain without a null check, so passing null throws NullReferenceException at the
        /// first property read.
        /// </summary>
        public SMSMainListView(SMSMain smsMain) : base()
        {
            this.Id = smsMain.Id;

            this.SMSNumber = smsMain.SMSNumber;
            this.CustomerName = smsMain.CustomerName;
            this.CustomerNumber = smsMain.CustomerNumber;
            this.IsKnown = smsMain.IsKnown;
            this.IsRead = smsMain.IsRead;
            this.LastMessageTime = smsMain.LastMessageTime;
            this.LastMessageSummary = smsMain.LastMessageSummary;
            this.OwnerId = smsMain .OwnerId;

            // Version and the created and modified columns are copied too, so the row carries the
            // same audit data as its source entity.
            this.Version = smsMain.Version;
            this.CreatedBy = smsMain.CreatedBy;
            this.CreatedOn = smsMain.CreatedOn;
            this.ModifiedBy = smsMain.ModifiedBy;
            this.ModifiedOn = smsMain.ModifiedOn;
            this.OwnerId = smsMain.OwnerId;

            this.Status = smsMain.Status;
        }

        #region fields
        [DataMember]
        public string SMSNumber
        {
            get { return m_smsNumber; }
            set { SetValue(ref m_smsNumber, value, "SMSNumber"); }
        }

        [DataMember]
        public string CustomerName
        {
            get { return m_customerName; }
            set { SetValue(ref m_customerName, value, "CustomerName"); }
        }

        [DataMember]
        public string CustomerNumber
        {
            get { return m_customerNumber; }
            set { SetValue(ref m_customerNumber, value, "CustomerNumber"); }
        }

        [DataMember]
        public bool IsKnown
        {
            get { return m_isKnown; }
            set { SetValue(ref m_isKnown, value, "IsKnown"); }
        }

        [DataMember]
        public bool IsRead
        {
            get { return m_isRead; }
            set { SetValue(ref m_isRead, value, "IsRead"); }
        }

        [DataMember]
        public DateTime LastMessageTime
        {
            get { return m_lastMessageTime; }
            set { SetValue(ref m_lastMessageTime, value, "LastMessageTime"); }
        }

        [DataMember]
        public string LastMessageSummary
        {
            get { return m_lastMessageSummary; }
            set { SetValue(ref m_lastMessageSummary, value, "LastMessageSummary"); }
        }

        [DataMember]
        public MainSMSStatus Status
        {
            get { return m_status; }
            set { SetValue(ref m_status, value, "Status"); }
        }

        #endregion

        public override string ToString()
        {
            // Null parts concatenate as empty strings: CustomerName "Ann" with CustomerNumber "42"
            // gives "Ann(42)", while a null name with "42" gives "(42)".
            return this.CustomerName + "(" + this.CustomerNumber + ")";
        }
    }
}
