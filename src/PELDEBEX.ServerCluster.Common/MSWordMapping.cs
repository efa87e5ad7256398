using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Links one field name inside a Word template to the Id of the data value that fills it.
	/// </summary>
	[Serializable]
	[Item("MSWordMapping")]
	public class MSWordMapping : ObjectBase<MSWordMapping>, IComparable
	{
		#region Functions

		/// <summary>
		/// This method calculates if two mswordmapping objects are equal to each other.
		/// </summary>
		/// <param name="obj">The MSWordMapping object to compare to the current object.</param>
		/// <returns>0 if the two objects have the same template id, field name and field id; otherwise a value giving their order.</returns>
		public int CompareTo(object obj)
		{
			// A null obj sorts before any mapping. Mappings are ordered by template id, field name
			// and field id.
			if (obj == null)
				return 1;
			if (obj.GetType() != typeof(MSWordMapping))
				return -1;

			MSWordMapping o = (MSWordMapping) obj;

			// All three members must match for 0; a mapping with the same field name under another
			// template is a different mapping.
			int result = TemplateId.CompareTo(o.TemplateId);
			if (result == 0)
				result = String.CompareOrdinal(MSWordFieldName, o.MSWordFieldName);
			if (result == 0)
				result = FieldId.CompareTo(o.FieldId);

			return result;
		}

		/// <summary>
		/// Checks for equality with another <see cref="MSWordMapping"/> object
		/// </summary>
		/// <param name="other">Another MSWordMapping object.</param>
		/// <returns>True if the mappings share the same TemplateId, MSWordFieldName and FieldId; otherwise False.</returns>
		public bool Equals(MSWordMapping other)
		{
			if ((object)other == (object)this)
				return true;

			if (other == null)
				return false;

			// Keeps the same three-member rule as CompareTo and GetHashCode; change all three
			// together.
			return (TemplateId == other.TemplateId && MSWordFieldName == other.MSWordFieldName &&
			        FieldId == other.FieldId);
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this)
				return true;

			if (obj == null)
				return false;

			// Uses the runtime type of this, so instances of different derived types are never
			// equal.
			if (obj.GetType() != GetType())
				return false;

			MSWordMapping o = (MSWordMapping)obj;
			return Equals(o);
		}

		public override int GetHashCode()
		{
			// Hash input mirrors the equality members, keeping equal mappings in the same hash
			// bucket.
			string hashString = String.Format("{0}{1}{2}", TemplateId, MSWordFieldName, FieldId);

			return hashString.GetHashCode();
		}

		#endregion

		#region Operators

		public static bool operator ==(MSWordMapping obj1, MSWordMapping obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(MSWordMapping obj1, MSWordMapping obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(MSWordMapping obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(MSWordMapping obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, MSWordMapping obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, MSWordMapping obj2)
		{
			return !(obj1 == obj2);
		}

		#endregion

		#region Properties

		/// <summary>
		/// This property is the field name associated with a docMap, and is contained in the MS Word Template (i.e. Title)
		/// </summary>
		[Field("FieldName")]
		public string MSWordFieldName { get; set; }

		/// <summary>
		/// This property is the field id associated with a docMap, and is the id of the value to pull to populate the field name 
		/// (i.e. Brief.Name)
		/// </summary>
		[Field("FieldId")]
		public Guid FieldId { get; set; }

		/// <summary>
		/// This property is the id of the template object this mapping is associated with
		/// </summary>
		[Field("TemplateId")]
		public Guid TemplateId { get; set; }

		#endregion
	}
}
