using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// A history record of an automatic item: the item's fields plus OriginalId and Operation.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ProjectAutoItemHistory : ProjectAutoItem, IHistoryBase
	{		
		#region IHistoryBase Members
		#region IEquatable
		
		/// <summary>
		/// Gets or sets the original id.
		/// </summary>
		/// <value>The original id.</value>
		[DataMember]
		public Guid OriginalId { get; set; }

		#endregion
		
		/// <summary>
		/// Gets or sets the operation.
		/// </summary>
		/// <value>The operation.</value>
		/// <exclude/>
		[DataMember]
		public AccessOperation Operation { get; set; }
		#endregion
		
		#region IEquatable
		/// <summary>
		/// The cast selects the ProjectAutoItem overload, so every item field is checked before the
		/// two history fields.
		/// </summary>
		public	bool Equals( ProjectAutoItemHistory other )
		{
			// Check for null values.
			if ( ! base.Equals( (ProjectAutoItem)other ) )
				return false;
			
			return (
				this.OriginalId == other.OriginalId &&
				this.Operation == other.Operation );
		}
		
		/// <summary>
		/// The runtime type must match, so a history record never equals a plain ProjectAutoItem.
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
			// If not not an ProjectAutoItemHistory, return false.
			if ( obj.GetType( ) != this.GetType( ) )
			{
				return false;
			}

			// Return true if the fields match:
			ProjectAutoItemHistory o = (ProjectAutoItemHistory)obj;
			return this.Equals( o );
		}
		
		public static bool operator == ( ProjectAutoItemHistory obj1, ProjectAutoItemHistory obj2 )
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

		public static bool operator != ( ProjectAutoItemHistory obj1, ProjectAutoItemHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		public static bool operator == ( ProjectAutoItemHistory obj1, object obj2 )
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

		public static bool operator != ( ProjectAutoItemHistory obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// Equality is delegated to the typed operand, which keeps the result the same in either
		/// argument order.
		/// </summary>
		public static bool operator == ( object obj1, ProjectAutoItemHistory obj2 )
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

		public static bool operator != ( object obj1, ProjectAutoItemHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// This extends the item hash with the same factor-397 step, so records that are equal
		/// under Equals also hash alike.
		/// </summary>
		public override int GetHashCode( )
		{
			int hashCode = base.GetHashCode();
			unchecked
			{
				hashCode = ( hashCode * 397 ) ^ this.OriginalId.GetHashCode( );
				hashCode = ( hashCode * 397 ) ^ this.Operation.GetHashCode( );
			}
			return hashCode;
		}
		#endregion
	}
}
