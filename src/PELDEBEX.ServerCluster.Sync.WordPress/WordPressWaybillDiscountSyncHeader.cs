/*
 * Sync header for WordPress waybill discounts: a LongIdSyncHeader extended with Name. Equality
 * requires the exact runtime type, compares the base header first and then Name, and three ==/!=
 * overload pairs route to that Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressWaybillDiscountSyncHeader : LongIdSyncHeader
	{
		private string _Name;
		[DataMember]
		public string Name { get { return _Name; } set { _Name = value; } }
		/// <summary>
		/// Name is compared with ordinal, case-sensitive string ==, so two null names are equal but
		/// names differing only in case are not.
		/// </summary>
		public bool Equals(WordPressWaybillDiscountSyncHeader other)
		{
			if (!base.Equals(other)) return false;
			else return (Name == other.Name);
		}

		public override bool Equals(object obj)
		{
			if(ReferenceEquals(obj, this)) return true;
			if(obj == null) return false;

			// The exact runtime type is required, so a subclass header never equals this one.
			if(obj.GetType() != this.GetType()) return false;
			WordPressWaybillDiscountSyncHeader o = (WordPressWaybillDiscountSyncHeader)obj;

			return Equals(o);
		}

		public static bool operator ==(WordPressWaybillDiscountSyncHeader obj1, WordPressWaybillDiscountSyncHeader obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillDiscountSyncHeader obj1, WordPressWaybillDiscountSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(WordPressWaybillDiscountSyncHeader obj1, object obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillDiscountSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// The object-left overload calls Equals on obj2, the operand known to be this type, so its
		/// type check runs.
		/// </summary>
		public static bool operator ==(object obj1, WordPressWaybillDiscountSyncHeader obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if(obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, WordPressWaybillDiscountSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: base hash 1 and Name hash 2 give (1 * 397) ^ 2 = 399.
			return (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
}
