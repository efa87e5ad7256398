/*
 * A list-view row for email that adds a serializable Subject to EntityListView.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class EmailListView : EntityListView
    {
        #region members

        private string m_subject;
        #endregion

        #region constructors

        public EmailListView()
        {
        }
        #endregion
        #region my properties
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            // Unlike the plain setters in Email, the write goes through the inherited SetValue,
            // which is given the field by ref instead of a direct assignment.
            set { SetValue(ref m_subject, value); }
        }
        #endregion
    }
}
