/*
 * Models a link between a company id and a project id as a WordPressEntity, with each id tagged by
 * a WordPressMapping whose AdminLabel is companyid or projectid. Equality extends the base
 * entity's: the typed Equals checks the inherited part, then both ids, and Equals(object) requires
 * the exact runtime type first. The operators funnel into those methods, and GetHashCode combines
 * the base hash with both ids so that equal links hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[DataContract]
	[Serializable]
	public class WordPressCompanyToProject : WordPressEntity
	{
		#region Properties
		private long m_CompanyId;

		private long m_ProjectId;

		[WordPressMapping(AdminLabel = "companyid")]
		[DataMember]
		public long CompanyId
		{
			get { return this.m_CompanyId; }
			set { this.m_CompanyId = value; }
		}

		[WordPressMapping(AdminLabel = "projectid")]
		[DataMember]
		public long ProjectId
		{
			get { return this.m_ProjectId; }
			set { this.m_ProjectId = value; }
		}
        #endregion Properties

        #region Equality
        /// <summary>
        /// Short-circuits: the ids are only compared once the base entity part matches.
        /// </summary>
        public bool Equals(WordPressCompanyToProject other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return this.CompanyId == other.CompanyId && this.ProjectId == other.ProjectId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Instances of different runtime types never compare equal through this overload, even
            // with matching ids.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var other = (WordPressCompanyToProject) obj;
            return this.Equals(other);
        }

        public static bool operator ==(WordPressCompanyToProject obj1, WordPressCompanyToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // The is null pattern ignores these overloaded operators, avoiding recursion.
            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProject obj1, WordPressCompanyToProject obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressCompanyToProject obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressCompanyToProject obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressCompanyToProject obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null
                || obj2 is null)
            {
                return false;
            }

            // Swapped so the typed instance's Equals(object) runs.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressCompanyToProject obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Worked example: if the base part hashes to 0, CompanyId is 5 and ProjectId is 7,
                // each small non-negative long hashes to itself, so the result is (5*397) ^ 7 =
                // 1985 ^ 7 = 1990.
                return ((base.GetHashCode() * 397) ^ this.CompanyId.GetHashCode()) * 397 ^
                       this.ProjectId.GetHashCode();
            }
        }
        #endregion Equality
    }
}
