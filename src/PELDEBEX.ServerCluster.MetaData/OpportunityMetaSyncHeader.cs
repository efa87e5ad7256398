using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
	/// <summary>
	/// Defines syncHeader for OpportunityMeta.
	/// </summary>

	[Serializable]
	[DataContract]
	public class OpportunityMetaSyncHeader : GuidIdSyncHeader
	{
		/// <summary>
		/// Backing field for Name. Name takes part in equality and in the hash code, so changing it
		/// while the header sits in a hashed collection leaves it under the wrong bucket.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string aa;

		/// <summary>
		/// Get or set Name.
		/// </summary>

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => aa;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => aa = value;
		}

		/// <summary>
		/// Backing field for DataType. Like Name, it takes part in both Equals and GetHashCode.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DataType ab;

		/// <summary>
		/// Get or set DataType.
		/// </summary>

		[DataMember]
		public DataType DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ab;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ab = value;
		}

		/// <summary>
		/// Return true if the value of the current object is the same as the value of the current object, otherwise false.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="OpportunityMetaSyncHeader"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(OpportunityMetaSyncHeader other)
		{
			// The base comparison runs first, so the inherited identity must match before Name and
			// DataType are looked at.
			var basic = base.Equals(other);

			if (!basic) return false;

			// Name uses ordinal string equality, so two null names compare equal and differ in
			// case count as different.
			return Name == other.Name && DataType == other.DataType;
		}

		/// <summary>
		/// Return true if an object equals to current object, otherwise false.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///	  <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) return true;
			if (ReferenceEquals(obj, null)) return false;
			// The runtime types must match exactly. A derived header is never equal to this one,
			// which keeps Equals symmetric between base and derived instances.
			if (obj.GetType() != GetType()) return false;

			var value = (OpportunityMetaSyncHeader)obj;

			return Equals(value);
		}

		/// <summary>
		/// Return if two objects equals.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> If two objects equals, otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OpportunityMetaSyncHeader obj1, OpportunityMetaSyncHeader obj2)
		{
			// ReferenceEquals is used instead of == so that these overloads never call themselves
			// recursively. Two nulls compare equal here.
			if (ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
			return obj1.Equals(obj2);
		}
		/// <summary>
		/// Return true if the value of obj1 is different with obj2.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is not equals; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OpportunityMetaSyncHeader obj1, OpportunityMetaSyncHeader obj2)
		{
			// This resolves to the typed == overload, so != always stays the exact negation of ==.
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Return if two objects equals.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> If two objects equals, otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OpportunityMetaSyncHeader obj1, object obj2)
		{
			// Comparing with a value of any other runtime type ends in the exact type check of
			// Equals(object) and yields false.
			if (ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
			return obj1.Equals(obj2);
		}
		/// <summary>
		/// Return true if the value of obj1 is different with obj2.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is not equals; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OpportunityMetaSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Return if two objects equals.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> If two objects equals, otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(object obj1, OpportunityMetaSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
			// The header is the receiver here, so its own Equals(object) decides the result
			// whatever obj1 is.
			return obj2.Equals(obj1);
		}
		/// <summary>
		/// Return true if the value of obj1 is different with obj2.
		/// </summary>
		/// <param name="obj1">First object.</param>
		/// <param name="obj2">Second object.</param>
		/// <returns>
		/// 	<c>true</c> if the specified object is not equals; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(object obj1, OpportunityMetaSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Return the hash code of the current object.
		/// </summary>
		/// <returns>Returns <see cref="int"/>, HashCode of current object.</returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// The multiply and XOR wrap silently on overflow in the default unchecked context. For
			// example, a base hash of 1 and a Name hash of 0 give 397, and the next step gives
			// 157609 XOR the DataType hash.
			var hash = base.GetHashCode();

			// Name goes through EquatableUtils so that a null name also yields a hash value. Equal
			// headers must keep producing equal hashes, so this list has to mirror the fields
			// compared in Equals.
			hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			hash = (hash * 397) ^ DataType.GetHashCode();

			return hash;
		}
	}
}
