using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// A history record of a project: the Project fields plus TypeId, OriginalId and Operation.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ProjectHistory : Project, IHistoryBase
	{		
		#region IHistoryBase Members
		#region IEquatable
		
		[DataMember]
		public Guid TypeId { get; set; }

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
		/// The Project comparison runs first, then the history fields OriginalId and Operation.
		/// </summary>
		public	bool Equals( ProjectHistory other )
		{
			// Check for null values.
			if ( ! base.Equals( (Project)other ) )
				return false;
			
			return (
				this.OriginalId == other.OriginalId &&
				this.Operation == other.Operation );
		}
		
		/// <summary>
		/// The runtime type must match exactly, so a Project never equals its history record.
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
			// If not not an ProjectHistory, return false.
			if ( obj.GetType( ) != this.GetType( ) )
			{
				return false;
			}

			// Return true if the fields match:
			ProjectHistory o = (ProjectHistory)obj;
			return this.Equals( o );
		}
		
		public static bool operator == ( ProjectHistory obj1, ProjectHistory obj2 )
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

		public static bool operator != ( ProjectHistory obj1, ProjectHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		public static bool operator == ( ProjectHistory obj1, object obj2 )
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

		public static bool operator != ( ProjectHistory obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// The typed operand does the comparing, so the result does not depend on argument order.
		/// </summary>
		public static bool operator == ( object obj1, ProjectHistory obj2 )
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

		public static bool operator != ( object obj1, ProjectHistory obj2 )
		{
			return !( obj1 == obj2 );
		}
		
		/// <summary>
		/// This extends the Project hash with OriginalId and Operation, using the same factor-397
		/// fold.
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
