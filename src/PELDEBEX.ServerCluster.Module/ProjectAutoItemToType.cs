using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// A link record pairing an automatic item id with a type id; it compares by both ids plus the
	/// ObjectBase fields.
	/// </summary>
	[Serializable]
	[Item("ProjectAutoItemToType", false)]
	[DataContract]
	public class ProjectAutoItemToType : ObjectBase, IEquatable< ProjectAutoItemToType>
	{
		#region render from xsl
		/// <summary>
		/// Gets or sets the item id.
		/// </summary>
		/// <value>The item id.</value>
		[DataMember]
		[Field( "AutoItemId" )]
		public Guid AutoItemId { get; set; }

		/// <summary>
		/// Gets or sets the type id.
		/// </summary>
		/// <value>The type id.</value>
		[DataMember]
		[Field( "TypeId" )]
		public Guid TypeId { get; set; }
		#endregion
		
		#region IEquatable
		/// <summary>
		/// The cast to ObjectBase selects the base comparison rather than recursing into this
		/// overload.
		/// </summary>
		public	bool Equals( ProjectAutoItemToType other )
		{
			// Check for null values.
			if ( ! base.Equals( (ObjectBase)other ) )
				return false;
			
			// Both ids must match; a link with the same item but a different type is a distinct
			// record.
			return (
				this.AutoItemId == other.AutoItemId &&
				this.TypeId == other.TypeId );
		}
		
		/// <summary>
		/// A subclass instance with the same ids never compares equal, because the runtime types
		/// must be identical.
		/// </summary>
		public override bool Equals( object obj )
		{
			// If both are null, or both are same instance, return true.
			if ( System.Object.ReferenceEquals( this, obj ) )
			{
				return true;
			}

			// If one is null, but not both, return false.
			if ( ( (object) obj == null ) )
			{
				return false;
			}
			// If not not an ProjectAutoItemToType, return false.
			if ( obj.GetType( ) != this.GetType( ) )
			{
				return false;
			}

			// Return true if the fields match:
			ProjectAutoItemToType o = (ProjectAutoItemToType)obj;
			return this.Equals( o );
		}
		
		public static bool operator == ( ProjectAutoItemToType obj1, ProjectAutoItemToType obj2 )
		{
			// If both are null, or both are same instance, return true.
			if ( System.Object.ReferenceEquals( obj1, obj2 ) )
			{
				return true;
			}

			// If one is null, but not both, return false.
			if ( ( (object) obj1 == null ) || ( (object) obj2 == null ) )
			{
				return false;
			}

			// Return true if the fields match:
			return obj1.Equals( obj2 );
		}

		public static bool operator != ( ProjectAutoItemToType obj1, ProjectAutoItemToType obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		public static bool operator == ( ProjectAutoItemToType obj1, object obj2 )
		{
			// If both are null, or both are same instance, return true.
			if ( System.Object.ReferenceEquals( obj1, obj2 ) )
			{
				return true;
			}

			// If one is null, but not both, return false.
			if ( ( (object) obj1 == null ) || ( obj2 == null ) )
			{
				return false;
			}

			// Return true if the fields match:
			return obj1.Equals( obj2 );
		}

		public static bool operator != ( ProjectAutoItemToType obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// The typed operand performs the comparison, so the result is the same whichever side
		/// holds the object.
		/// </summary>
		public static bool operator == ( object obj1, ProjectAutoItemToType obj2 )
		{
			// If both are null, or both are same instance, return true.
			if ( System.Object.ReferenceEquals( obj1, obj2 ) )
			{
				return true;
			}

			// If one is null, but not both, return false.
			if ( ( obj1 == null ) || ( (object) obj2 == null ) )
			{
				return false;
			}

			// Return true if the fields match:
			return obj2.Equals( obj1 );
		}

		public static bool operator != ( object obj1, ProjectAutoItemToType obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// Each id is folded in with a multiply by 397, so swapping AutoItemId and TypeId normally
		/// changes the hash.
		/// </summary>
		public override int GetHashCode( )
		{
			int hashCode = base.GetHashCode();
			unchecked
			{
				hashCode = ( hashCode * 397 ) ^ this.AutoItemId.GetHashCode( );
				hashCode = ( hashCode * 397 ) ^ this.TypeId.GetHashCode( );
			}
			return hashCode;
		}
		#endregion
	}
}
