using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// A project status, exchanged as a data contract and shown by its Name.
	/// </summary>
	[Serializable]
	[DataContract]
    [Item("ProjectStatus", false)]
	public class ProjectStatus : ObjectBase , IEquatable<ProjectStatus> ,  IDefault , IOrderIndex , IName 
	{
		#region render from xsl
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		[Field( "Name" )]
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		[Field( "Type" )]
		[DataMember]
		public int Type { get; set; }

		/// <summary>
		/// Gets or sets the index of the icon.
		/// </summary>
		/// <value>The index of the icon.</value>
		[Field( "IconIndex" )]
		[DataMember]
		public int IconIndex { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is default.
		/// </summary>
		/// <value><c>True</c> if this instance is default; otherwise, <c>False</c>.</value>
		[Field( "IsDefault" )]
		[DataMember]
		public bool IsDefault { get; set; }

		/// <summary>
		/// Gets or sets the order index.
		/// </summary>
		/// <value>The order index.</value>
		[Field( "OrderIndex" )]
		[DataMember]
		public int OrderIndex { get; set; }

		/// <summary>
		/// Gets or sets the complete.
		/// </summary>
		/// <value>The complete.</value>
		[Field( "Complete" )]
		[DataMember]
		public int Complete { get; set; }
		
		/// <summary>
		/// Display text is the Name alone, which may be null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		#region IEquatable
		/// <summary>
		/// Equality covers the ObjectBase fields, Name, IconIndex, IsDefault, OrderIndex and
		/// Complete.
		/// </summary>
		public	bool Equals( ProjectStatus other )
		{
			// Check for null values.
			if ( ! base.Equals( (ObjectBase)other ) )
				return false;
			
			return (
				this.Name == other.Name &&
				this.IconIndex == other.IconIndex &&
				this.IsDefault == other.IsDefault &&
				this.OrderIndex == other.OrderIndex &&
				this.Complete == other.Complete );
		}
		
		/// <summary>
		/// Only an object of this exact runtime type can compare equal.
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
			// If not not an ProjectStatus, return false.
			if ( obj.GetType( ) != this.GetType( ) )
			{
				return false;
			}

			// Return true if the fields match:
			ProjectStatus o = (ProjectStatus)obj;
			return this.Equals( o );
		}
		
		public static bool operator == ( ProjectStatus obj1, ProjectStatus obj2 )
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

		public static bool operator != ( ProjectStatus obj1, ProjectStatus obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// Comparing with a plain object goes through Equals(object), so it requires the same
		/// runtime type.
		/// </summary>
		public static bool operator == ( ProjectStatus obj1, object obj2 )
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

		public static bool operator != ( ProjectStatus obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// The status operand compares, which keeps the result symmetric in argument order.
		/// </summary>
		public static bool operator == ( object obj1, ProjectStatus obj2 )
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

		public static bool operator != ( object obj1, ProjectStatus obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// The fields hashed here are the ones Equals compares, so equal statuses hash alike;
		/// values wrap on overflow inside unchecked.
		/// </summary>
		public override int GetHashCode( )
		{
			int hashCode = base.GetHashCode();
			unchecked
			{
				// Name goes through EquatableUtils so that a null name still yields a hash.
				hashCode = ( hashCode * 397 ) ^ EquatableUtils.GetObjectHashCode( Name );
				hashCode = ( hashCode * 397 ) ^ this.IconIndex.GetHashCode( );
				hashCode = ( hashCode * 397 ) ^ this.IsDefault.GetHashCode( );
				hashCode = ( hashCode * 397 ) ^ this.OrderIndex.GetHashCode( );
				hashCode = ( hashCode * 397 ) ^ this.Complete.GetHashCode( );
			}
			return hashCode;
		}
        #endregion
    }
}
