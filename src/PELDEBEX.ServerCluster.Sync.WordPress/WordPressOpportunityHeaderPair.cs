using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using Object = System.Object;
	/// <summary>
	/// <para> The WordPress object header pair. </para>
	/// </summary>
	[Item("WordPressOpportunityHeaderPair", false)]
	[Serializable]
	[DataContract]
	public class WordPressOpportunityHeaderPair : HeaderIdPair<Int64>
	{
	}

	/// <summary>
	/// <para> The WordPress object header pair history. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunityHeaderPairHistory : WordPressOpportunityHeaderPair, IHistoryBase
	{
		/// <summary>
		/// History-only field. With Operation, it separates history entries that share the same
		/// pair values.
		/// </summary>
		private Guid originalId;

		/// <summary>
		/// <para> The Original Id. </para>
		/// </summary>
		[DataMember]
		public Guid OriginalId
		{
			get { return originalId; }
			set { originalId = value; }
		}

		/// <summary>
		/// Included in equality and hashing, so the same pair logged under different operations
		/// gives distinct entries.
		/// </summary>
		private AccessOperation operation;

		/// <summary>
		/// <para> The Access Operation. </para>
		/// </summary>
		[DataMember]
		public AccessOperation Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="other"> The other object. </param>
		/// <returns> The result. </returns>
		public Boolean Equals(WordPressOpportunityHeaderPairHistory other)
		{
			// The inherited id pair must match first.
			if (!base.Equals(other))
			{
				return false;
			}

			// Both history fields must also match for the entries to be equal.
			return OriginalId == other.OriginalId && Operation == other.Operation;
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

			// Exact type match keeps a history pair from equaling a plain
			// WordPressOpportunityHeaderPair with the same ids.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			var other = (WordPressOpportunityHeaderPairHistory) obj;
			return Equals(other);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunityHeaderPairHistory obj1, WordPressOpportunityHeaderPairHistory obj2)
		{
			// Reference-equal or both null gives true.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// Exactly one side null gives false.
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
		public static Boolean operator !=(WordPressOpportunityHeaderPairHistory obj1, WordPressOpportunityHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(WordPressOpportunityHeaderPairHistory obj1, Object obj2)
		{
			// Used when the right operand is typed as Object. It applies the same null rules as
			// the typed overload.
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
		public static Boolean operator !=(WordPressOpportunityHeaderPairHistory obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(Object obj1, WordPressOpportunityHeaderPairHistory obj2)
		{
			// Left-Object mirror. It calls Equals on the typed operand, which is non-null here.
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
		public static Boolean operator !=(Object obj1, WordPressOpportunityHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Serves as the default hash function. </para>
		/// </summary>
		/// <returns> The result. </returns>
		public override Int32 GetHashCode()
		{
			// Seeds the hash with the base pair hash, then mixes in each field by multiplying by
			// 397 and XORing. For example, a base of 2 and a Guid hash of 1 give 794 ^ 1 = 795.
			int hashCode = base.GetHashCode();
			hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
			hashCode = (hashCode * 397) ^ Operation.GetHashCode();
			// Overflow in the multiplications wraps in the default unchecked context.
			return hashCode;
		}
	}
}
