using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using Object = System.Object;
	/// <summary>
	/// <para> The WordPress Opportunity Type Id Name class. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityTypeSyncHeader : LongIdSyncHeader
	{
		/// <summary>
		/// Plain backing field. Equality and hashing both read it through Name, so the two stay
		/// consistent.
		/// </summary>
		private String name;

		/// <summary>
		/// <para> The Name. </para>
		/// </summary>
		[DataMember]
		public String Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="other"> The other object. </param>
		/// <returns> The result. </returns>
		public Boolean Equals(WordPressOpportunityTypeSyncHeader other)
		{
			// Compares the inherited header fields first. Name is only compared once the base part
			// already matches.
			if (!base.Equals(other))
			{
				return false;
			}
			// String == compares by ordinal content, not by reference. Two null names are equal
			// here, but a null name and an empty name are not.
			return Name == other.Name;
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <returns> The result. </returns>
		public override Boolean Equals(Object obj)
		{
			if (ReferenceEquals(obj, this))
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact same runtime type, so an instance of a derived class never equals
			// a plain header holding the same values.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			// The cast cannot fail here because the exact type was checked just above.
			var other = (WordPressOpportunityTypeSyncHeader) obj;
			return Equals(other);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunityTypeSyncHeader obj1, WordPressOpportunityTypeSyncHeader obj2)
		{
			// Catches two references to the same instance and the case where both sides are null,
			// so null == null is true.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// After the reference check, exactly one side can be null, and that pair is always
			// unequal.
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(WordPressOpportunityTypeSyncHeader obj1, WordPressOpportunityTypeSyncHeader obj2)
		{
			// Defined as the negation of == so the two operators cannot disagree.
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunityTypeSyncHeader obj1, Object obj2)
		{
			// This overload is chosen when the right side is typed as Object. It follows the same
			// null rules as the typed overload.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj1.Equals(obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(WordPressOpportunityTypeSyncHeader obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(Object obj1, WordPressOpportunityTypeSyncHeader obj2)
		{
			// Mirror overload for an Object on the left. It calls Equals on the typed operand,
			// which is known to be non-null at that point.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null)))
			{
				return false;
			}

			return obj2.Equals(obj1);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are not equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator !=(Object obj1, WordPressOpportunityTypeSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Serves as the default hash function. </para>
		/// </summary>
		/// <returns> The result. </returns>
		public override Int32 GetHashCode()
		{
			// * binds tighter than ^, so this is (base * 397) ^ nameHash. For example, a base of 1
			// and a name hash of 5 give 397 ^ 5 = 392. Overflow wraps silently in the default
			// unchecked context.
			return base.GetHashCode() * 397 ^ 
				Name.GetObjectHashCode();
		}
	}
}
