using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// A history record of an item-to-type link: the link fields plus OriginalId and Operation.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ProjectAutoItemToTypeHistory : ProjectAutoItemToType, IHistoryBase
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
		/// Link equality is checked first through the ProjectAutoItemToType overload; only then are
		/// the history fields compared.
		/// </summary>
		public	bool Equals( ProjectAutoItemToTypeHistory other )
		{
			// Check for null values.
			if ( ! base.Equals( (ProjectAutoItemToType)other ) )
				return false;
			
			return (
				this.OriginalId == other.OriginalId &&
				this.Operation == other.Operation );
		}
		
		/// <summary>
		/// A plain link never equals its history record, even when the ids match, because the
		/// runtime types differ.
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
			// If not not an ProjectAutoItemToTypeHistory, return false.
			if ( obj.GetType( ) != this.GetType( ) )
			{
				return false;
			}

			// Return true if the fields match:
			ProjectAutoItemToTypeHistory o = (ProjectAutoItemToTypeHistory)obj;
			return this.Equals( o );
		}
		
		public static bool operator == ( ProjectAutoItemToTypeHistory obj1, ProjectAutoItemToTypeHistory obj2 )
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

		public static bool operator != ( ProjectAutoItemToTypeHistory obj1, ProjectAutoItemToTypeHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		public static bool operator == ( ProjectAutoItemToTypeHistory obj1, object obj2 )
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

		public static bool operator != ( ProjectAutoItemToTypeHistory obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// The comparison is delegated to the typed operand so that argument order does not matter.
		/// </summary>
		public static bool operator == ( object obj1, ProjectAutoItemToTypeHistory obj2 )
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

		public static bool operator != ( object obj1, ProjectAutoItemToTypeHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// This builds on the link hash, so equal history records always share the link part of the
		/// hash.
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
