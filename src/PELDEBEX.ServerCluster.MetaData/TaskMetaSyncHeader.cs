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
	/// Defines syncHeader for TaskMeta.
	/// </summary>

	[Serializable]
	[DataContract]
	public class TaskMetaSyncHeader : GuidIdSyncHeader
	{
		/// <summary>
		/// Backing field for Name. It takes part in equality and hashing, so it should not change
		/// while the header is used as a key.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string aj;

		/// <summary>
		/// Get or set Name.
		/// </summary>

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => aj;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => aj = value;
		}

		/// <summary>
		/// Backing field for DataType, which is also part of both Equals and GetHashCode.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DataType ak;

		/// <summary>
		/// Get or set DataType.
		/// </summary>

		[DataMember]
		public DataType DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ak;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ak = value;
		}

		/// <summary>
		/// Return true if the value of the current object is the same as the value of the current object, otherwise false.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="TaskMetaSyncHeader"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(TaskMetaSyncHeader other)
		{
			// The base identity check comes first, and any mismatch there returns false before the
			// local fields are read.
			var basic = base.Equals(other);

			if (!basic) return false;

			// Name is compared ordinally and is null-tolerant, so two nulls are equal while names
			// differing only in case are not.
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
			// The runtime types must match exactly, so derived instances never equal this type.
			// This keeps Equals symmetric.
			if (obj.GetType() != GetType()) return false;

			var value = (TaskMetaSyncHeader)obj;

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
		public static bool operator ==(TaskMetaSyncHeader obj1, TaskMetaSyncHeader obj2)
		{
			// ReferenceEquals keeps these operators from invoking themselves. Both operands being
			// null counts as equal.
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
		public static bool operator !=(TaskMetaSyncHeader obj1, TaskMetaSyncHeader obj2)
		{
			// This resolves to the typed == overload, so != always mirrors it exactly.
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
		public static bool operator ==(TaskMetaSyncHeader obj1, object obj2)
		{
			// Any other runtime type is rejected by the exact type check in Equals(object), giving
			// false.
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
		public static bool operator !=(TaskMetaSyncHeader obj1, object obj2)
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
		public static bool operator ==(object obj1, TaskMetaSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
			// The header's own Equals(object) is used whichever side it appears on, so operand
			// order does not change the result.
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
		public static bool operator !=(object obj1, TaskMetaSyncHeader obj2)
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
			// Overflow wraps silently in the unchecked default. For example, a base hash of 3 and
			// a Name hash of 1 give 1191 XOR 1 = 1190 before DataType is mixed in.
			var hash = base.GetHashCode();

			// The hashed fields must stay aligned with the fields compared in Equals so that equal
			// headers produce equal hash codes.
			hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			hash = (hash * 397) ^ DataType.GetHashCode();

			return hash;
		}
	}
}
