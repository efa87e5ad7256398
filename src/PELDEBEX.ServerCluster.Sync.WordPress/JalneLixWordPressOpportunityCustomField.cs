/*
 * Defines a serializable data contract on JalneLixWordPressObject over WordPressCustomField that
 * names one opportunity custom field through FieldName. Equality layers the FieldName comparison
 * on top of the inherited one, and Equals(object) accepts only the exact runtime type. The
 * operators resolve references and nulls before delegating to Equals. GetHashCode combines the
 * inherited hash with FieldName, so instances that compare equal produce the same hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[ItemAttribute("JalneLixWordPressOpportunityCustomField", false)]
	public class JalneLixWordPressOpportunityCustomField : JalneLixWordPressObject<WordPressCustomField>, IEquatable<JalneLixWordPressOpportunityCustomField>
	{
		private string _FieldName;

		[Field("FieldName")]
		[DataMember]
		public string FieldName
		{
			get { return _FieldName; }
			set { _FieldName = value; }
		}


		public bool Equals(JalneLixWordPressOpportunityCustomField other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// The comparison is ordinal and case-sensitive; two null names are equal, while null
			// and an empty string are not.
			return FieldName == other.FieldName;
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this) return true;
			if (obj == null) return false;
			if (obj.GetType() != this.GetType()) return false;

			var o = (JalneLixWordPressOpportunityCustomField)obj;
			return Equals(o);
		}


		public static bool operator ==(JalneLixWordPressOpportunityCustomField obj1, JalneLixWordPressOpportunityCustomField obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressOpportunityCustomField obj1, JalneLixWordPressOpportunityCustomField obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressOpportunityCustomField obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			// Both null checks run on object-typed operands, so they use reference comparison and
			// do not call this operator again.
			if ((object)obj1 == null || obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressOpportunityCustomField obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressOpportunityCustomField obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressOpportunityCustomField obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// Example: an inherited hash of 2 and a FieldName hash of 3 give 2*397 = 794, and 794
			// XOR 3 = 793.
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(FieldName);
			return hc;
		}
	}
}
