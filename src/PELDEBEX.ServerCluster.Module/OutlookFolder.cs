/*
 * Extends AccountFolder with the two identifiers StoreId and EntryId, both serialized as
 * DataMembers. It builds value equality on the base class: both the hash and Equals start from the
 * AccountFolder result and then add these two strings.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class OutlookFolder : AccountFolder, IEquatable<OutlookFolder>
	{

		private string storeId;
		[System.Runtime.Serialization.DataMember()]
		public string StoreId
		{
			get
			{
				return storeId;
			}
			set
			{
				storeId = value;
			}
		}

		private string entryId;
		[System.Runtime.Serialization.DataMember()]
		public string EntryId
		{
			get
			{
				return entryId;
			}
			set
			{
				entryId = value;
			}
		}

		/// <summary>
		/// Seeds the hash with the AccountFolder hash, so inherited state feeds the result along
		/// with the two identifiers.
		/// </summary>
		public override int GetHashCode()
		{
			var ret = base.GetHashCode();
			ret = EquatableUtils.GetObjectHashCode(StoreId, ret);



			ret = EquatableUtils.GetObjectHashCode(EntryId, ret);
			return ret;
		}
		/// <summary>
		/// The identifiers are compared only after the base comparison passes. A false from
		/// AccountFolder ends the check without reading StoreId or EntryId.
		/// </summary>
		public bool Equals(OutlookFolder other)
		{
			if (!base.Equals(other))
				return false;

			return StoreId.EqualTo(other.StoreId) && EntryId.EqualTo(other.EntryId);
		}
		public override bool Equals(object obj)
		{
			if (obj == (object)this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// The exact runtime type is required, so a subclass instance passed as object never
			// equals an OutlookFolder here.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((OutlookFolder)obj);
		}
		public static bool operator ==(OutlookFolder obj1, OutlookFolder obj2)
		{
			if ((object)obj1 == (object)obj2)
			{
				return true;
			}
			if ((object)obj1 == (object)null || (object)obj2 == (object)null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OutlookFolder obj1, OutlookFolder obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(OutlookFolder obj1, object obj2)
		{
			if ((object)obj1 == obj2)
			{
				return true;
			}
			if (obj1 == null || obj2 == null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}
		public static bool operator !=(OutlookFolder obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Defers to the right operand's Equals, so mixed comparisons match the other operand
		/// order.
		/// </summary>
		public static bool operator ==(object obj1, OutlookFolder obj2)
		{
			if (obj1 == (object)obj2)
			{
				return true;
			}
			if (obj1 == null || (object)obj2 == (object)null)
			{
				return false;
			}
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, OutlookFolder obj2)
		{
			return !(obj1 == obj2);
		}
	}
}
