/*
 * CompanyView marks an entity view as a company. CompanyListView holds the name, disabled flag and
 * last activity time used for a company in a list, and every change to these goes through the base
 * SetValue.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class CompanyView : EntityView
    {
        /// <summary>
        /// The getter always reports EntityType.Company, and the empty setter ignores any assigned
        /// value, so no assignment can change it.
        /// </summary>
        public override EntityType Type
        {
            get
            {
                return EntityType.Company;
            }
            set { }
        }
    }

    [Serializable]
    [DataContract]
    public class CompanyListView : EntityListView
    {
        [DataMember]
        public string Name
        {
            get { return m_name; }
            // StackTrace(1) skips the setter's own frame, so frame 0 is the method that assigned
            // the property, and its MethodBase is passed to SetValue. Each assignment builds a new
            // stack trace.
            set { SetValue(ref m_name, value, new System.Diagnostics.StackTrace(1).GetFrame(0).GetMethod()); }
        }

        [DataMember]
        public bool IsDisabled
        {
            get { return m_isDisabled; }
            set { SetValue(ref m_isDisabled, value, new System.Diagnostics.StackTrace(1).GetFrame(0).GetMethod()); }
        }

        [DataMember]
        public DateTime? LastActivityTime
        {
            get { return m_lastActivityTime; }
            set { SetValue(ref m_lastActivityTime, value, new System.Diagnostics.StackTrace(1).GetFrame(0).GetMethod()); }
        }

        private string m_name;
        private bool m_isDisabled;
        private DateTime? m_lastActivityTime;
    }
}
