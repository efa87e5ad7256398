/*
 * Holds a social network link, a SocialNetworkId Guid and a Uri string on top of ObjectBase, both
 * serialized. Equality compares the base object and then both values. Equals(object) accepts only
 * the exact runtime type, and the operators settle shared references and nulls before calling
 * Equals. GetHashCode combines the same two values with the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
	using Object = System.Object;
	/// <summary>
	///     SocialNetwork 
	/// </summary>
    [DataContract, Serializable]
	public class SocialNetwork : ObjectBase, IEquatable<SocialNetwork>
	{
		#region Properties

		/// <summary>
		///     Get or set SocialNetworkId
		/// </summary>
		[DataMember]
		public Guid SocialNetworkId { get; set; }

		/// <summary>
		///     Get or set Uri
		/// </summary>
		[DataMember]
		public string Uri { get; set; }
		#endregion

		#region Methods 

		/// <summary>
		/// Uri is compared with string ==, an ordinal, case-sensitive value comparison in which two
		/// null Uris match.
		/// </summary>
		public bool Equals(SocialNetwork other)
		{
			if (!base.Equals(other))
				return false;
			return SocialNetworkId == other.SocialNetworkId && Uri == other.Uri;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (ReferenceEquals(obj, null))
				return false;
			if (obj.GetType() != GetType())
				return false;
			var o = obj as SocialNetwork;
			return Equals(o);
		}

		/// <summary>
		/// Multiplication binds tighter than XOR, so this is ((base*397) ^ idHash)*397 ^ uriHash.
		/// With hashes 1, 2 and 3 that gives 399*397 = 158403, then 158403 ^ 3 = 158400.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				return ((base.GetHashCode() * 397) ^ SocialNetworkId.GetHashCode()) * 397 ^ Uri.GetObjectHashCode();
			}
		}

		public static bool operator ==(SocialNetwork obj1, SocialNetwork obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SocialNetwork obj1, SocialNetwork obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(SocialNetwork obj1, Object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SocialNetwork obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The operands are swapped so that Equals runs on the SocialNetwork side; obj1, typed
		/// Object, makes the call bind to Equals(object).
		/// </summary>
		public static bool operator ==(Object obj1, SocialNetwork obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(null, obj1) || ReferenceEquals(null, obj2))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(Object obj1, SocialNetwork obj2)
		{
			return !(obj1 == obj2);
		}

		#endregion
	}
}
