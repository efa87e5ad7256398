/*
 * Describes one login session: the user id, the server name and url, login type, client type,
 * login time and client IP, on top of the Id, Version and Timestamp this class inherits.
 * Equals(Session) does not call a base Equals; it compares Id, Version, Timestamp and every
 * session field directly. Equals(object) admits only exact Session instances, and the operators
 * resolve identity and nulls before calling Equals. GetHashCode folds the same ten values, own
 * fields first and the inherited three last.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Session Object
    /// </summary>
    [Serializable]
    [DataContract]
    public class Session : PermissionBase
    {
        private Guid m_userId;        
        private string m_serverName;
        private string m_serverUrl;
        private string m_loginType;
        private ClientType m_clientType;
        private DateTime m_loginTime;        
        private string m_clientIP;
        
        /// <summary>
        /// User Id
        /// </summary>
        [DataMember]
        public Guid UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// Server Name
        /// </summary>
        [DataMember]
        public string ServerName 
        {
            get { return m_serverName; }
            set { m_serverName = value; }
        }

        /// <summary>
        /// Server Url
        /// </summary>
        [DataMember]
        public string ServerUrl 
        {
            get { return m_serverUrl; }
            set { m_serverUrl = value; }
        }

        /// <summary>
        /// Login Type
        /// </summary>
        [DataMember]
        public string LoginType 
        {
            get { return m_loginType; }
            set { m_loginType = value; }
        }

        /// <summary>
        /// Client Type
        /// </summary>
        [DataMember]
        public ClientType ClientType 
        {
            get { return m_clientType; }
            set { m_clientType = value; }
        }

        /// <summary>
        /// Login Time
        /// </summary>
        [DataMember]
        public DateTime LoginTime 
        {
            get { return m_loginTime; }
            set { m_loginTime = value; }
        }
        
        /// <summary>
        /// Client PC IP Address
        /// </summary>
        [DataMember]
        public string ClientIP
        {
            get { return m_clientIP; }
            set { m_clientIP = value; }
        }

        #region IEquatable Members

        public bool Equals(Session other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Casting null to Session selects operator ==(Session, Session), which answers through
            // ReferenceEquals and object casts, so this null check does not loop back into Equals.
            if (other == (Session)null)
            {
                return false;
            }

            // String fields compare ordinally and case-sensitively. DateTime equality compares
            // ticks only, so two LoginTime values with the same ticks but a different DateTimeKind
            // still count as equal.
            return (Id == other.Id)
                   && Version == other.Version
                   && Timestamp == other.Timestamp
                   && UserId == other.UserId
                   && ServerName == other.ServerName
                   && ServerUrl == other.ServerUrl
                   && LoginType == other.LoginType
                   && ClientType == other.ClientType
                   && LoginTime == other.LoginTime
                   && ClientIP == other.ClientIP;
        }

        #endregion


        #region Object Overriden Methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Because the exact runtime type is required, an instance of a class derived from
            // Session never equals a plain Session through this method.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var session = (Session)obj;
            return Equals(session);
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 397 and XORs in the next value. String fields go through
            // GetObjectHashCode, while UserId, ClientType, LoginTime and the inherited three use
            // their own GetHashCode.
            return ((((((((UserId.GetHashCode() * 397 ^ ServerName.GetObjectHashCode())
                                             * 397 ^ ServerUrl.GetObjectHashCode()) * 397 ^ LoginType.GetObjectHashCode())
                                             * 397 ^ ClientType.GetHashCode()) * 397 ^ LoginTime.GetHashCode()) * 397
                                             ^ ClientIP.GetObjectHashCode()) * 397 ^ Id.GetHashCode())
                                             * 397 ^ Version.GetHashCode()) * 397 ^ Timestamp.GetHashCode();
        }

        public static bool operator ==(Session obj1, Session obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Session obj1, Session obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Session obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Session obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Session obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Identity and a double null were settled above, so one null side here means unequal.
            // The casts to object keep this check off the overloaded operators.
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Session obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
