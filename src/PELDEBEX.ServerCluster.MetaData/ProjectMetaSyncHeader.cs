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
	/// Defines syncHeader for ProjectMeta.
	/// </summary>

	[Serializable]
	[DataContract]
	public class ProjectMetaSyncHeader : GuidIdSyncHeader
	{
		/// <summary>
		/// Backing field for Name. Name takes part in equality and in the hash code, so mutating it
		/// while the header is a dictionary key breaks lookups.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string ac;

		/// <summary>
		/// Get or set Name.
		/// </summary>

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ac;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ac = value;
		}

		/// <summary>
		/// Backing field for DataType, which is also part of both Equals and GetHashCode.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DataType ad;

		/// <summary>
		/// Get or set DataType.
		/// </summary>

		[DataMember]
		public DataType DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ad;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ad = value;
		}

		/// <summary>
		/// Return true if the value of the current object is the same as the value of the current object, otherwise false.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="ProjectMetaSyncHeader"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(ProjectMetaSyncHeader other)
		{
			// The inherited identity is compared before the local fields, and a mismatch there
			// ends the comparison.
			var basic = base.Equals(other);

			if (!basic) return false;

			// Name is compared ordinally, so two null names are equal and names that differ only
			// in case are not.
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
			// The runtime types must match exactly, so a subclass instance is never equal to a
			// ProjectMetaSyncHeader. This keeps Equals symmetric.
			if (obj.GetType() != GetType()) return false;

			var value = (ProjectMetaSyncHeader)obj;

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
		public static bool operator ==(ProjectMetaSyncHeader obj1, ProjectMetaSyncHeader obj2)
		{
			// ReferenceEquals avoids recursing into these same operators. Two null references
			// count as equal.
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
		public static bool operator !=(ProjectMetaSyncHeader obj1, ProjectMetaSyncHeader obj2)
		{
			// This resolves to the typed == overload, so != is always its exact negation.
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
		public static bool operator ==(ProjectMetaSyncHeader obj1, object obj2)
		{
			// An argument of any other runtime type fails the exact type check in Equals(object)
			// and compares unequal.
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
		public static bool operator !=(ProjectMetaSyncHeader obj1, object obj2)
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
		public static bool operator ==(object obj1, ProjectMetaSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
			// The header is the receiver, so its Equals(object) decides the result regardless of
			// the order of the operands.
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
		public static bool operator !=(object obj1, ProjectMetaSyncHeader obj2)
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
			// Overflow wraps silently in the unchecked default. For example, a base hash of 2 and
			// a Name hash of 5 give 794 XOR 5 = 799, and then 799 * 397 XOR the DataType hash.
			var hash = base.GetHashCode();

			// The fields hashed here must match those compared in Equals, or equal headers would
			// hash differently.
			hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			hash = (hash * 397) ^ DataType.GetHashCode();

			return hash;
		}
	}
}
