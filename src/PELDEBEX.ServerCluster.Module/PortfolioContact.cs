/*
 * Holds a serializable contact with name parts, a nickname and a postal address, and gives it
 * value equality over all seven members. The typed Equals does the member-by-member comparison;
 * the object override and the three pairs of ==/!= operators screen out nulls and same references
 * and then defer to it. GetHashCode mixes the same seven members, and every property has a public
 * setter, so changing one after the instance is used as a dictionary key or set member loses it
 * there.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
	[DataContract, Serializable]
	public class PortfolioContact : IEquatable<PortfolioContact>
	{
		private Guid m_Id;
		
		private String m_Prefix;
		
		private String m_FirstName;
		
		private String m_LastName;
		
		private String m_MiddleName;
		
		private String m_NickName;
		
		private PostAddress m_PostAddress;
		
		[DataMember]
		public Guid Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}
		
		[DataMember]
		public String Prefix
		{
			get
			{
				return m_Prefix;
			}
			set
			{
				m_Prefix = value;
			}
		}
		
		[DataMember]
		public String FirstName
		{
			get
			{
				return m_FirstName;
			}
			set
			{
				m_FirstName = value;
			}
		}
		
		[DataMember]
		public String LastName
		{
			get
			{
				return m_LastName;
			}
			set
			{
				m_LastName = value;
			}
		}
		
		[DataMember]
		public String MiddleName
		{
			get
			{
				return m_MiddleName;
			}
			set
			{
				m_MiddleName = value;
			}
		}
		
		[DataMember]
		public String NickName
		{
			get
			{
				return m_NickName;
			}
			set
			{
				m_NickName = value;
			}
		}
		
		[DataMember]
		public PostAddress PostAddress
		{
			get
			{
				return m_PostAddress;
			}
			set
			{
				m_PostAddress = value;
			}
		}
		
		/// <summary>
		/// Strings compare with ==, which is ordinal and counts two nulls as equal; PostAddress
		/// goes through EquatableUtils.IsObjectEqual.
		/// </summary>
		public Boolean Equals(PortfolioContact other)
		{
			if(ReferenceEquals(null, other))
				return false;
			return (ReferenceEquals(this, other) ||
				((Id == other.Id
					&& Prefix == other.Prefix
					&& FirstName == other.FirstName
					&& LastName == other.LastName
					&& MiddleName == other.MiddleName
					&& NickName == other.NickName
					&& (EquatableUtils.IsObjectEqual(PostAddress, other.PostAddress))))
					);
		}
		
		public override Boolean Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;
			if(ReferenceEquals(null, obj))
				return false;
			// Requiring an exact type match means an instance of a derived class never equals a
			// plain PortfolioContact here, even with identical members.
			if(obj.GetType() != this.GetType()) 
				return false;
			var p = obj as PortfolioContact;
			return Equals(p);
		}
		
		///<Summary>
		/// Compare whether two operants are equal.
		///</Summary>
		public static Boolean operator ==(PortfolioContact obj1, PortfolioContact obj2)
		{
			// Two nulls are equal here; checking before the Equals call keeps a null left operand
			// from being dereferenced.
			if(ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			return obj1.Equals(obj2);
		}
		
		///<Summary>
		/// Compare whether two operants are not equal.
		///</Summary>
		public static Boolean operator !=(PortfolioContact obj1, PortfolioContact obj2)
		{
			return !(obj1 == obj2); 
		}
		
		public static Boolean operator ==(PortfolioContact obj1, object obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			// With obj2 typed as object this calls the Equals(object) override, so a value of
			// another type compares unequal rather than being cast.
			return obj1.Equals(obj2); 
		}
		
		public static Boolean operator !=(PortfolioContact obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		
		public static Boolean operator ==(object obj1, PortfolioContact obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			return obj2.Equals(obj1); 
		}
		
		public static Boolean operator !=(object obj1, PortfolioContact obj2)
		{
			return !(obj1 == obj2);
		}
		
		///<Summary>
		/// Returns the HashCode of this object.
		///</Summary>
		public override int GetHashCode()
		{
			// Each step multiplies the running value by 397 and XORs in the next member's hash, so
			// member order matters; unchecked lets the multiplication wrap instead of throwing
			// when overflow checking is on.
			unchecked
			{
				int result = Id.GetHashCode();
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Prefix);
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(FirstName);
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(LastName);
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(MiddleName);
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(NickName);
				result = (result * 397) ^ EquatableUtils.GetObjectHashCode(PostAddress);
				return result;
			}
		}
	}
}
