/*
 * Defines the serializable data types for WordPress waybill package types and service types. For
 * each kind there is a WordPress-side entity with Name, IsDefault and OrderIndex, a
 * JalneLixWordPressObject wrapper over that entity that adds its own Name, a history subclass
 * adding OriginalId and Operation through IHistoryBase, and a HeaderIdPair<long> header pair.
 * Package types also get a header-pair history and a LongIdSyncHeader with Name. Every class that
 * declares members uses one equality scheme: Equals(object) requires the exact runtime type and
 * forwards to a typed Equals, the typed Equals defers to the base class before comparing its own
 * fields, and GetHashCode folds the same fields onto the base hash with multiply-by-397 and XOR.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

#region JalneLixWordPressObject

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// JalneLix object of the generic JalneLix WordPress class.
	/// </summary>
	[Serializable]
	[Item("JalneLixWordPressWaybillPackageType", isGenericParent: false, externalFolderNames: new string[] { })]
	[DataContract]
	public class JalneLixWordPressWaybillPackageType:JalneLixWordPressObject<WordPressWaybillPackageType>, IEquatable<JalneLixWordPressWaybillPackageType>
	{
		// Backing field for Name. Binary serialization under [Serializable] stores this field,
		// while the data contract goes through the Name property.
		private string _Name;
		// Name is the only field this wrapper adds to
		// JalneLixWordPressObject<WordPressWaybillPackageType>, and it takes part in both Equals
		// and GetHashCode.
		[Field(fieldName: "Name")]
		[DataMember]
		public string Name { get { return _Name; } set { _Name = value; } }
		// The base comparison runs first, so whatever JalneLixWordPressObject compares must match
		// before Name is checked. Name uses string ==, which is ordinal and case-sensitive and
		// treats two null names as equal.
		public bool Equals(JalneLixWordPressWaybillPackageType other)
		{
			if (!base.Equals(other)) return false;

			return (Name == other.Name);
		}

		public override bool Equals(object obj)
		{
			// The same instance returns true before any type test or field comparison.
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			// The exact runtime type must match, so an JalneLixWordPressWaybillPackageTypeHistory
			// never equals the plain type it derives from, and equality stays symmetric between
			// the two.
			if (obj.GetType() != this.GetType()) return false;
			// The cast cannot fail because the exact type was checked above. It makes the next
			// call bind to the typed Equals instead of recursing into this override.
			JalneLixWordPressWaybillPackageType o = (JalneLixWordPressWaybillPackageType)obj;

			return Equals(o);
		}

		// ReferenceEquals catches both the same-instance case and the both-null case. The object
		// casts keep the null test on plain reference comparison instead of these operators.
		// Example: a == b with both null is true at the first check; with only b null it is false
		// at the second, and Equals never runs.
		public static bool operator ==(JalneLixWordPressWaybillPackageType obj1, JalneLixWordPressWaybillPackageType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillPackageType obj1, JalneLixWordPressWaybillPackageType obj2)
		{
			// Defined as the negation of == so the two operators can never disagree.
			return !(obj1 == obj2);
		}

		// Used when the right operand is typed as object. It is passed on as object, so it reaches
		// Equals(object) and its exact-type check, and a == (object)h is false when h is a history
		// instance with the same wrapper fields.
		public static bool operator ==(JalneLixWordPressWaybillPackageType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillPackageType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressWaybillPackageType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			// Equals is called on obj2, the operand known to be this type, so this class's
			// override and its type check decide the result rather than whatever the left object
			// does.
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, JalneLixWordPressWaybillPackageType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Mirrors the fields Equals compares. Example: base hash 1 and Name hash 2 give (1 *
			// 397) ^ 2 = 399. The multiplication wraps instead of throwing in an unchecked
			// context.
			return (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Implementation class to use as database entry for archiving old global JalneLixWordPress objects.
	/// </summary>
	[Serializable]
	[DataContract]
	public class JalneLixWordPressWaybillPackageTypeHistory : JalneLixWordPressWaybillPackageType, IHistoryBase
	{
		/// <summary>
		/// OriginalId and Operation are the two IHistoryBase fields added here. Both are compared
		/// and hashed, so two history entries with the same wrapper state but different operations
		/// are unequal.
		/// </summary>
		private Guid _OriginalId;
		private AccessOperation _Operation;
		[DataMember]
		public Guid OriginalId { get { return _OriginalId; } set { _OriginalId = value; } }
		[DataMember]
		public AccessOperation Operation { get { return _Operation; } set { _Operation = value; } }

		/// <summary>
		/// base.Equals(other) binds to the base typed Equals(JalneLixWordPressWaybillPackageType),
		/// because a history argument converts more specifically to that type than to object. The
		/// wrapper state and Name are therefore compared before OriginalId and Operation.
		/// </summary>
		public bool Equals(JalneLixWordPressWaybillPackageTypeHistory other)
		{
			if (!base.Equals(other)) return false;

			return (OriginalId == other.OriginalId && Operation == other.Operation);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			if (obj.GetType() != this.GetType()) return false;
			JalneLixWordPressWaybillPackageTypeHistory o = (JalneLixWordPressWaybillPackageTypeHistory)obj;

			return Equals(o);
		}

		/// <summary>
		/// Redeclared for the history type because operators bind statically. Without these,
		/// history == history would pick the base operator, whose call goes to the non-virtual base
		/// typed Equals and skips OriginalId and Operation.
		/// </summary>
		public static bool operator ==(JalneLixWordPressWaybillPackageTypeHistory obj1, JalneLixWordPressWaybillPackageTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillPackageTypeHistory obj1, JalneLixWordPressWaybillPackageTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressWaybillPackageTypeHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillPackageTypeHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// As in the base class, the object-left overload calls Equals on the operand known to be a
		/// history instance.
		/// </summary>
		public static bool operator ==(object obj1, JalneLixWordPressWaybillPackageTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, JalneLixWordPressWaybillPackageTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: base hash 1, OriginalId hash 0 and Operation hash 3 give ((1 * 397) ^ 0) *
			// 397 ^ 3 = 157609 ^ 3 = 157610.
			return (((base.GetHashCode() * 397) ^ OriginalId.GetHashCode()) * 397) ^ Operation.GetHashCode();
		}
	}
}
#endregion

#region WordPress
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// WordPress-side entity that the JalneLix wrapper is generic over. Unlike the wrapper it also
	/// carries IsDefault and OrderIndex, and all three fields take part in equality along with
	/// WordPressEntity's own comparison.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillPackageType : WordPressEntity, IEquatable<WordPressWaybillPackageType>
	{
		private string _Name;
		private bool _IsDefault;
		private int _OrderIndex;
		/// <summary>
		/// Each WordPressMapping AdminLabel repeats its property name as a literal string, so
		/// renaming a property leaves its label unchanged unless the attribute is edited too.
		/// </summary>
		[WordPressMapping(AdminLabel = "Name")]
		[DataMember]
		public string Name { get { return _Name; } set { _Name = value; } }
		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get { return _IsDefault; } set { _IsDefault = value; } }
		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get { return _OrderIndex; } set { _OrderIndex = value; } }
		/// <summary>
		/// Compares base state, then Name with ordinal string ==, then IsDefault and OrderIndex. A
		/// change in OrderIndex alone makes two otherwise identical entities unequal.
		/// </summary>
		public bool Equals(WordPressWaybillPackageType other)
		{
			if (!base.Equals(other)) return false;

			return (Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			// Requiring the exact runtime type keeps equality symmetric with any subclass of this
			// entity.
			if (obj.GetType() != this.GetType()) return false;
			WordPressWaybillPackageType o = (WordPressWaybillPackageType)obj;

			return Equals(o);
		}

		public static bool operator ==(WordPressWaybillPackageType obj1, WordPressWaybillPackageType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageType obj1, WordPressWaybillPackageType obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressWaybillPackageType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The object-left overload delegates to obj2.Equals(obj1), so Equals(object) runs on this
		/// type with its exact-type check.
		/// </summary>
		public static bool operator ==(object obj1, WordPressWaybillPackageType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, WordPressWaybillPackageType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// A bool hashes to 1 for true and 0 for false, and an int hashes to its own value.
			// Example: base 0, Name hash 0, IsDefault true and OrderIndex 5 give ((0 * 397 ^ 0) *
			// 397 ^ 1) * 397 ^ 5 = 397 ^ 5 = 392.
			return (((((base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name)) * 397) ^ IsDefault.GetHashCode()) * 397) ^ OrderIndex.GetHashCode();
		}
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Request and response headers of <see cref="WordPressWaybillPackageType"/> class.
	/// </summary>
	[Serializable]
	[Item("WordPressWaybillPackageTypeHeaderPair", isGenericParent: false, externalFolderNames: new string[] { })]
	[DataContract]
	public class WordPressWaybillPackageTypeHeaderPair : HeaderIdPair<long> { }
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// History variant of the package-type header pair that adds OriginalId and Operation.
	/// WordPressWaybillPackageTypeHeaderPair declares no members, so the base part of equality and
	/// hashing comes from HeaderIdPair&lt;long&gt; or its ancestors.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillPackageTypeHeaderPairHistory : WordPressWaybillPackageTypeHeaderPair, IHistoryBase
	{
		private Guid _OriginalId;
		private AccessOperation _Operation;
		[DataMember]
		public Guid OriginalId { get { return _OriginalId; } set { _OriginalId = value; } }
		[DataMember]
		public AccessOperation Operation { get { return _Operation; } set { _Operation = value; } }

		/// <summary>
		/// Base header fields are compared first, then OriginalId and Operation.
		/// </summary>
		public bool Equals(WordPressWaybillPackageTypeHeaderPairHistory other)
		{
			if (!base.Equals(other)) return false;

			return (OriginalId == other.OriginalId && Operation == other.Operation);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			// The exact type check stops a plain WordPressWaybillPackageTypeHeaderPair from
			// equalling a history entry with the same header values.
			if (obj.GetType() != this.GetType()) return false;
			WordPressWaybillPackageTypeHeaderPairHistory o = (WordPressWaybillPackageTypeHeaderPairHistory)obj;

			return Equals(o);
		}

		public static bool operator ==(WordPressWaybillPackageTypeHeaderPairHistory obj1, WordPressWaybillPackageTypeHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageTypeHeaderPairHistory obj1, WordPressWaybillPackageTypeHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressWaybillPackageTypeHeaderPairHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageTypeHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressWaybillPackageTypeHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, WordPressWaybillPackageTypeHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// OriginalId and Operation are both XORed onto the multiplied base hash without a
			// multiply between them. Example: base hash 1, OriginalId hash 6 and Operation hash 3
			// give 397 ^ 6 ^ 3 = 392.
			return (base.GetHashCode() * 397) ^ OriginalId.GetHashCode() ^ Operation.GetHashCode();
		}
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Sync header for package types: a LongIdSyncHeader plus Name. It does not declare IEquatable,
	/// but the typed == overload still binds to the typed Equals below.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillPackageTypeSyncHeader : LongIdSyncHeader
	{
		private string _Name;
		[DataMember]
		public string Name { get { return _Name; } set { _Name = value; } }
		/// <summary>
		/// Compares the LongIdSyncHeader part through base.Equals, then Name with ordinal,
		/// case-sensitive string ==.
		/// </summary>
		public bool Equals(WordPressWaybillPackageTypeSyncHeader other)
		{
			if (!base.Equals(other)) return false;
			else return (Name == other.Name);
		}

		public override bool Equals(object obj)
		{
			if(ReferenceEquals(obj, this)) return true;
			if(obj == null) return false;

			// Two headers with equal fields still differ if one is a subclass instance.
			if(obj.GetType() != this.GetType()) return false;
			WordPressWaybillPackageTypeSyncHeader o = (WordPressWaybillPackageTypeSyncHeader)obj;

			return Equals(o);
		}

		public static bool operator ==(WordPressWaybillPackageTypeSyncHeader obj1, WordPressWaybillPackageTypeSyncHeader obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageTypeSyncHeader obj1, WordPressWaybillPackageTypeSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		public static bool operator ==(WordPressWaybillPackageTypeSyncHeader obj1, object obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillPackageTypeSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Equals runs on obj2, the operand known to be a sync header, so its override performs the
		/// type check.
		/// </summary>
		public static bool operator ==(object obj1, WordPressWaybillPackageTypeSyncHeader obj2)
		{
			if(ReferenceEquals(obj1, obj2)) return true;
			if(obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, WordPressWaybillPackageTypeSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: base hash 2 and Name hash 1 give (2 * 397) ^ 1 = 794 ^ 1 = 795.
			return (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
}
#endregion

#region JalneLixWordPressObject

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// JalneLix object of the generic JalneLix WordPress class.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressWaybillServiceType", isGenericParent: false, externalFolderNames: new string[] { })]
	public class JalneLixWordPressWaybillServiceType:JalneLixWordPressObject<WordPressWaybillServiceType>, IEquatable<JalneLixWordPressWaybillServiceType>
	{
		// Name is the only field this wrapper adds over
		// JalneLixWordPressObject<WordPressWaybillServiceType>, and it takes part in Equals and
		// GetHashCode.
		private string _Name;
		[Field(fieldName: "Name")]
		[DataMember]
		public string Name { get { return _Name; } set { _Name = value; } }
		// The base comparison runs before Name, so an equal Name is not enough when the wrapped
		// base state differs.
		public bool Equals(JalneLixWordPressWaybillServiceType other)
		{
			if (!base.Equals(other)) return false;

			return (Name == other.Name);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			// The exact runtime type is required, so JalneLixWordPressWaybillServiceTypeHistory
			// never equals a plain service type with the same values.
			if (obj.GetType() != this.GetType()) return false;
			JalneLixWordPressWaybillServiceType o = (JalneLixWordPressWaybillServiceType)obj;

			return Equals(o);
		}

		public static bool operator ==(JalneLixWordPressWaybillServiceType obj1, JalneLixWordPressWaybillServiceType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillServiceType obj1, JalneLixWordPressWaybillServiceType obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressWaybillServiceType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillServiceType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		// The object-left overload calls Equals on obj2 so this type's Equals(object) and its type
		// check decide the result.
		public static bool operator ==(object obj1, JalneLixWordPressWaybillServiceType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, JalneLixWordPressWaybillServiceType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: base hash 1 and Name hash 2 give 397 ^ 2 = 399.
			return (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Implementation class to use as database entry for archiving old global JalneLixWordPress objects.
	/// </summary>
	[Serializable]
	[DataContract]
	public class JalneLixWordPressWaybillServiceTypeHistory : JalneLixWordPressWaybillServiceType, IHistoryBase
	{
		/// <summary>
		/// OriginalId and Operation both feed Equals and GetHashCode, on top of the inherited
		/// service-type state.
		/// </summary>
		private Guid _OriginalId;
		private AccessOperation _Operation;
		[DataMember]
		public Guid OriginalId { get { return _OriginalId; } set { _OriginalId = value; } }
		[DataMember]
		public AccessOperation Operation { get { return _Operation; } set { _Operation = value; } }

		/// <summary>
		/// base.Equals(other) resolves to the typed service-type Equals, so the wrapper state and
		/// Name are compared before OriginalId and Operation.
		/// </summary>
		public bool Equals(JalneLixWordPressWaybillServiceTypeHistory other)
		{
			if (!base.Equals(other)) return false;

			return (OriginalId == other.OriginalId && Operation == other.Operation);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			if (obj.GetType() != this.GetType()) return false;
			JalneLixWordPressWaybillServiceTypeHistory o = (JalneLixWordPressWaybillServiceTypeHistory)obj;

			return Equals(o);
		}

		/// <summary>
		/// Redeclared so history-to-history comparisons reach this class's typed Equals. With only
		/// the base operators, static binding would call the base typed Equals and ignore
		/// OriginalId and Operation.
		/// </summary>
		public static bool operator ==(JalneLixWordPressWaybillServiceTypeHistory obj1, JalneLixWordPressWaybillServiceTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillServiceTypeHistory obj1, JalneLixWordPressWaybillServiceTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressWaybillServiceTypeHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(JalneLixWordPressWaybillServiceTypeHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressWaybillServiceTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, JalneLixWordPressWaybillServiceTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// OriginalId and then Operation are each folded in with their own multiply-by-397 and
			// XOR round.
			return (((base.GetHashCode() * 397) ^ OriginalId.GetHashCode()) * 397) ^ Operation.GetHashCode();
		}
	}
}
#endregion

#region WordPress
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Service-type counterpart of WordPressWaybillPackageType, with the same three mapped fields,
	/// equality order and hash chain.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressWaybillServiceType : WordPressEntity, IEquatable<WordPressWaybillServiceType>
	{
		private string _Name;
		private bool _IsDefault;
		private int _OrderIndex;
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name { get { return _Name; } set { _Name = value; } }
		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault { get { return _IsDefault; } set { _IsDefault = value; } }
		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex { get { return _OrderIndex; } set { _OrderIndex = value; } }
		/// <summary>
		/// Compares base state, then Name, IsDefault and OrderIndex. Any one differing makes the
		/// entities unequal.
		/// </summary>
		public bool Equals(WordPressWaybillServiceType other)
		{
			if (!base.Equals(other)) return false;

			return (Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (obj == null) return false;
			// The exact runtime type must match for the cast below to be reached.
			if (obj.GetType() != this.GetType()) return false;
			WordPressWaybillServiceType o = (WordPressWaybillServiceType)obj;

			return Equals(o);
		}

		public static bool operator ==(WordPressWaybillServiceType obj1, WordPressWaybillServiceType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillServiceType obj1, WordPressWaybillServiceType obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressWaybillServiceType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return (obj1.Equals(obj2));
		}
		public static bool operator !=(WordPressWaybillServiceType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressWaybillServiceType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}
		public static bool operator !=(object obj1, WordPressWaybillServiceType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: base 0, Name hash 0, IsDefault false and OrderIndex 2 give ((0 ^ 0) * 397 ^
			// 0) * 397 ^ 2 = 2.
			return (((((base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name)) * 397) ^ IsDefault.GetHashCode()) * 397) ^ OrderIndex.GetHashCode();
		}
	}
}

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Request and response headers of <see cref="WordPressWaybillServiceType"/> class.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressWaybillServiceTypeHeaderPair", isGenericParent: false, externalFolderNames: new string[] { })]
	public class WordPressWaybillServiceTypeHeaderPair : HeaderIdPair<long> { }
}
#endregion
