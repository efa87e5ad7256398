using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// A named field that a Word template can contain, identified by its Id together with its name.
	/// </summary>
	[Serializable]
	[Item("MSWordField")]
	public class MSWordField : ObjectBase<MSWordField>, IComparable
	{
		/// <summary>
		/// The Field attribute sits on the private field, so persistence reads and writes
		/// m_fieldName directly rather than through FieldName.
		/// </summary>
		[Field("FieldName")]
		private string m_fieldName;

		#region Constructors

		public MSWordField()
		{
		}

		public MSWordField(Guid fieldId, string fieldName)
		{
			Id = fieldId;
			FieldName = fieldName;
		}

		#endregion

		#region Functions

		/// <summary>
		/// This method calculates if two mswordfield objects are equal to each other.
		/// </summary>
		/// <param name="obj">The MSWordField object to compare to the current object.</param>
		/// <returns>0 if the two objects have the same id and field name, otherwise their order by id, then field name.</returns>
		public int CompareTo(object obj)
		{
			// obj must not be null, or GetType throws. Fields are ordered by Id, then ordinally
			// by field name, and the result is 0 only when both are equal.
			if (obj.GetType() != typeof(MSWordField))
				return -1;

			MSWordField o = (MSWordField) obj;

			int result = Id.CompareTo(o.Id);
			if (result == 0)
				result = String.CompareOrdinal(m_fieldName, o.m_fieldName);

			return result;
		}

		/// <summary>
		/// This method checks to see if an object is equal to the current object
		/// </summary>
		public bool Equals(MSWordField other)
		{
			if ((object)other == (object)this)
				return true;

			if (other == null)
				return false;

			// Name comparison is ordinal and case-sensitive.
			return (Id == other.Id && FieldName == other.FieldName);
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this)
				return true;

			if (obj == null)
				return false;
				
			if (obj.GetType() != GetType())
				return false;
			
			MSWordField o = (MSWordField)obj;
			return Equals(o);
		}

		public override int GetHashCode()
		{
			// Built from the same Id and FieldName that Equals compares, so equal fields always
			// hash alike.
			string hashString = String.Format("{0}{1}", Id, FieldName);

			return hashString.GetHashCode();
		}

		#endregion

		#region Operators

		public static bool operator ==(MSWordField obj1, MSWordField obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(MSWordField obj1, MSWordField obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The object-typed overloads let comparisons against an object-typed value reach
		/// Equals(object) instead of reference equality.
		/// </summary>
		public static bool operator ==(MSWordField obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(MSWordField obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, MSWordField obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			// Argument order is swapped so the call always runs on the MSWordField instance.
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, MSWordField obj2)
		{
			return !(obj1 == obj2);
		}

		#endregion

		#region Properties

		public string FieldName
		{
			get { return m_fieldName; }
			set { m_fieldName = value; }
		}

		#endregion
	}
}
