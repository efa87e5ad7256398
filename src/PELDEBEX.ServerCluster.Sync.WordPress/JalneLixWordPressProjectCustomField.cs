using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using Object = System.Object;
	/// <summary>
	/// <para> This class will contain WordPress project custom field. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressProjectCustomField", false)]
	public class JalneLixWordPressProjectCustomField : JalneLixWordPressObject<WordPressCustomField>, IEquatable<JalneLixWordPressProjectCustomField>
	{
		/// <summary>
		/// Local name of the custom field. It is persisted under the FieldName column through the
		/// Field attribute.
		/// </summary>
		private String fieldName;

		/// <summary>
		/// <para> The Field Name. </para>
		/// </summary>
		[DataMember]
		[Field("FieldName")]
		public String FieldName
		{
			get { return fieldName; }
			set { fieldName = value; }
		}

		/// <summary>
		/// <para> Returns a value indicating whether this instance is equal to a specified object. </para>
		/// </summary>
		/// <param name="other"> The other object. </param>
		/// <returns> The result. </returns>
		public Boolean Equals(JalneLixWordPressProjectCustomField other)
		{
			// The inherited object fields must match before FieldName is compared.
			if (!base.Equals(other))
			{
				return false;
			}

			// Ordinal string comparison. Two nulls are equal, but null and empty are not.
			return FieldName == other.FieldName;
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
			// Exact runtime type match, so a subclass instance with the same values is not equal.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			// The cast is guaranteed by the type check above.
			var other = (JalneLixWordPressProjectCustomField) obj;
			return Equals(other);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(JalneLixWordPressProjectCustomField obj1, JalneLixWordPressProjectCustomField obj2)
		{
			// Same instance, or both null, gives true.
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			// One side null and the other not gives false.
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
		public static Boolean operator !=(JalneLixWordPressProjectCustomField obj1, JalneLixWordPressProjectCustomField obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(JalneLixWordPressProjectCustomField obj1, Object obj2)
		{
			// Used when the right operand is typed as Object. It behaves like the typed overload.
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
		public static Boolean operator !=(JalneLixWordPressProjectCustomField obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Returns a value indicating whether two instances are equal. </para>
		/// </summary>
		/// <param name="obj1"> The first object. </param>
		/// <param name="obj2"> The second object. </param>
		/// <returns> The result. </returns>
		public static Boolean operator ==(Object obj1, JalneLixWordPressProjectCustomField obj2)
		{
			// Left-Object mirror. It delegates to Equals on the typed operand, which is non-null
			// here.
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
		public static Boolean operator !=(Object obj1, JalneLixWordPressProjectCustomField obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// <para> Serves as the default hash function. </para>
		/// </summary>
		/// <returns> The result. </returns>
		public override Int32 GetHashCode()
		{
			// Evaluates as (base * 397) ^ fieldNameHash because * binds tighter than ^. For
			// example, a base of 3 and a field hash of 1 give 1191 ^ 1 = 1190.
			return base.GetHashCode() * 397 ^ 
				FieldName.GetObjectHashCode();
		}
	}
}
