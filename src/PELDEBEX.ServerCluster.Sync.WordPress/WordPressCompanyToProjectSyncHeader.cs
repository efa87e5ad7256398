/*
 * Extends LongIdSyncHeader with the company id and project id of a company-to-project link,
 * carried as data members for serialization. Equality compares the inherited header first, then
 * both ids, and Equals(object) requires the exact runtime type, so other header types never match.
 * The operator overloads funnel into those Equals methods after reference and null checks, and
 * GetHashCode combines the base hash with both ids, so equal headers hash alike.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    public class WordPressCompanyToProjectSyncHeader : LongIdSyncHeader
    {
        #region Properties
        /// <summary>
        /// Unlike the ids on WordPressCompanyToProject, these carry no WordPressMapping attribute,
        /// only DataMember.
        /// </summary>
        private long m_CompanyId;
        [DataMember]
        public long CompanyId
        {
            get { return m_CompanyId; }
            set { m_CompanyId = value; }
        }

        private long m_ProjectId;
        [DataMember]
        public long ProjectId
        {
            get { return m_ProjectId; }
            set { m_ProjectId = value; }
        }
        #endregion

        #region Equality

        public bool Equals(WordPressCompanyToProjectSyncHeader other)
        {
            // A mismatch in the inherited header part returns false before either id is compared.
            if (!base.Equals(other))
            {
                return false;
            }
            return
                CompanyId == other.CompanyId
                && 
                ProjectId == other.ProjectId
                ;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            { 
                return true; 
            }
            if (obj is null) 
            { 
                return false; 
            }
            if ((obj.GetType() != this.GetType())) 
            { 
                return false; 
            }
            WordPressCompanyToProjectSyncHeader other = ((WordPressCompanyToProjectSyncHeader)(obj));
            return this.Equals(other);
        }

        public static bool operator ==(WordPressCompanyToProjectSyncHeader obj1, WordPressCompanyToProjectSyncHeader obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            {
                return true;
            }
            // is null does not invoke these user-defined operators, so no recursion occurs.
            if (((obj1 is null) 
                        || (obj2 is null))) 
            { 
                return false; 
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProjectSyncHeader obj1, WordPressCompanyToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCompanyToProjectSyncHeader obj1, object obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            { 
	            return true; 
            }
            if (((obj1 is null) 
                || (obj2 is null))) 
            { 
	            return false; 
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProjectSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCompanyToProjectSyncHeader obj2)
        {
            if ((ReferenceEquals(obj1, obj2))) 
            {
                return true;
            }
            if (((obj1 is null) 
                || (obj2 is null))) 
            {
                return false;
            }
            // Swapped so the typed header's Equals(object) override runs.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompanyToProjectSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: with a base hash of 1, CompanyId 2 and ProjectId 3, the value is ((397
                // ^ 2) * 397) ^ 3 = (399 * 397) ^ 3 = 158403 ^ 3 = 158400; unchecked lets larger
                // values wrap instead of throwing.
                return ((base.GetHashCode() * 397) ^ CompanyId.GetHashCode()) * 397 ^
                       ProjectId.GetHashCode();
            }
        }
        #endregion Equality

    }
}
