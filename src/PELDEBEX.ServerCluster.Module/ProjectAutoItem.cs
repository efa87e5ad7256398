using System;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// Serializable data contract for an automatic item; instances compare by field values plus
	/// whatever ObjectBase compares.
	/// </summary>
	[Serializable]
	[DataContract]
    [Item("ProjectAutoItem", false)]
	public class ProjectAutoItem : ObjectBase , IEquatable<ProjectAutoItem>, IEntityAutoItem
	{
		[Field( "ItemType" )]
		private string m_itemType;

		/// <summary>
		/// MetaTypes starts as an empty list so a newly built item can be hashed and compared
		/// without a null list.
		/// </summary>
		public ProjectAutoItem()
		{
			// initialize list
			this.MetaTypes = new List<MetaType>();
		}
		
		#region render from xsl

		[Field( "ItemName" )]
		[DataMember]
		public string ItemName { get; set; }

		[DataMember]
		public ItemType ItemType { get; set; }

		/// <summary>
		/// Gets or sets the item id.
		/// </summary>
		/// <value>The item id.</value>
		[DataMember]
        [Field("ItemId")]
		public Guid ItemId { get; set; }

        /// <summary>
        /// Gets or sets the meta types.
        /// </summary>
        /// <value>The meta types.</value>
        [DataMember]
        public IList<MetaType> MetaTypes { get; set; }
		#endregion

		#region IEquatable
        /// <summary>
        /// ObjectBase's own comparison runs first, so two items that differ in the base fields are
        /// never equal, whatever their item fields hold.
        /// </summary>
        public bool Equals(ProjectAutoItem other)
        {
            // Check for null values.
            if (!base.Equals(other))
                return false;

            // MetaTypes is compared through EquatableUtils.IsListEqual rather than by reference,
            // so two separately loaded lists can still match.
            return (ItemName == other.ItemName
                && ItemType == other.ItemType
                && ItemId == other.ItemId
                && EquatableUtils.IsListEqual(MetaTypes, other.MetaTypes));
        }
		
		/// <summary>
		/// The exact runtime type must match, so a ProjectAutoItem never equals a
		/// ProjectAutoItemHistory with the same fields.
		/// </summary>
		public override bool Equals(object obj)
        {
			// If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj == null))
            {
                return false;
            }
			// If not not an ProjectAutoItem, return false.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            ProjectAutoItem o = (ProjectAutoItem)obj;
            return this.Equals(o);
        }
		
		public static bool operator ==(ProjectAutoItem obj1, ProjectAutoItem obj2)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ProjectAutoItem obj1, ProjectAutoItem obj2)
        {
            return !(obj1 == obj2);
        }
		
		/// <summary>
		/// Comparing with a plain object goes through Equals(object), so it needs the same runtime
		/// type as well.
		/// </summary>
		public static bool operator ==(ProjectAutoItem obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ProjectAutoItem obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
		
		/// <summary>
		/// The typed operand is asked to compare, so the result does not depend on which side the
		/// object is on.
		/// </summary>
		public static bool operator ==(object obj1, ProjectAutoItem obj2)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ProjectAutoItem obj2)
        {
            return !(obj1 == obj2);
        }
		
		/// <summary>
		/// Each field folds in as hash * 397 XOR field, wrapping on overflow inside unchecked. For
		/// example, 1 * 397 = 397, and 397 XOR 101 = 392.
		/// </summary>
		public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            unchecked
            {
				// Name and MetaTypes go through EquatableUtils helpers, so a null or list value
				// hashes the same way it compares.
				hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(ItemName);
                hashCode = (hashCode * 397) ^ ItemType.GetHashCode();
				hashCode = (hashCode * 397) ^ ItemId.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(MetaTypes);
            }
            return hashCode;
        }
        #endregion
    }
}
