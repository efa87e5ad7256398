/*
 * Carries the operation type and the object involved in a change, and records the object's runtime
 * type name when it is built. Two instances count as equal when their operation types match and
 * their objects match by IsObjectEqual. The recorded type name plays no part in equality or
 * hashing. The ==/!= overloads handle reference and null cases themselves before calling Equals.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	/// <inheritdoc />
	public class ChangedEventArgs : EventArgs, IEquatable<ChangedEventArgs>
	{
		private readonly string       entityType;
		private readonly OperationType operationType;
		private readonly IObjectBase  objectBase;

		public ChangedEventArgs()
		{
		}

		public ChangedEventArgs( OperationType operationType, IObjectBase objectBase )
		{
			this.objectBase    = objectBase;
			this.operationType = operationType;
			// The name is taken from the runtime type, so a derived object reports its own full
			// name; a null object leaves EntityType null.
			entityType         = objectBase?.GetType().FullName;
		}

		public string EntityType => entityType;

		public OperationType OperationType => operationType;

		public IObjectBase Object => objectBase;

		#region Operators

		public bool Equals( ChangedEventArgs other )
		{
			if( ReferenceEquals( other, this ) )
				return true;
			if( other == null )
				return false;
			// EntityType is left out of the comparison, since it is derived from Object.
			return OperationType == other.OperationType && Object.IsObjectEqual( other.Object );
		}

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( obj, this ) )
				return true;
			if( obj == null )
				return false;
			if( obj.GetType() != GetType() )
				return false;
			var other = (ChangedEventArgs)obj;
			return Equals( other );
		}

		public override int GetHashCode()
		{
			// ReSharper disable NonReadonlyMemberInGetHashCode
			var hashCode = OperationType.GetHashCode();
			// The multiply by 397 before the XOR makes the operation type and the object affect
			// different bits, so swapping the inputs changes the hash.
			hashCode = ( hashCode * 397 ) ^ Object.GetObjectHashCode();
			return hashCode;
		}

		public static bool operator ==( ChangedEventArgs obj1, ChangedEventArgs obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( ChangedEventArgs obj1, ChangedEventArgs obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( ChangedEventArgs obj1, object obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( ChangedEventArgs obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( object obj1, ChangedEventArgs obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			// The operands are swapped so that the ChangedEventArgs side supplies Equals, which
			// then requires the same runtime type.
			return obj2.Equals( obj1 );
		}

		public static bool operator !=( object obj1, ChangedEventArgs obj2 )
		{
			return !( obj1 == obj2 );
		}

		#endregion
	}
}
