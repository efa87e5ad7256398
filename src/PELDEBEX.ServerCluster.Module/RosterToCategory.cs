namespace PELDEBEX.ServerCluster.Module
{
    using System;

    using PELDEBEX.ServerCluster;
    using PELDEBEX.ServerCluster.Object;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// Represents the Roster to Category.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [Item("RosterToCategory", false, new string[] { })]
    public class RosterToCategory : ObjectBase, IEquatable<RosterToCategory>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        /// <value>
        /// The category id.
        /// </value>
        [DataMember]
        [Field("CategoryId")]
        public Guid CategoryId { get; set; }

        /// <summary>
        /// Gets or sets the roster id.
        /// </summary>
        /// <value>
        /// The roster id.
        /// </value>
        [DataMember]
        [Field("RosterId")]
        public Guid RosterId { get; set; }

        #endregion
        #region IEquatable

        /// <summary>
        /// Compares this instance of RosterToCategory to another instance of RosterToCategory.
        /// </summary>
        /// <param name="other">Another instance of RosterToCategory.</param>
        /// <returns>true if both the instances are equal; otherwise, false.</returns>
        public bool Equals(RosterToCategory other)
        {
            // ObjectBase decides equality first. The two link ids below only narrow it further.
            if (!base.Equals(other))
            {
                return false;
            }

            // A link is identified by its category and roster pair. Two links for the same pair
            // that differ in base state are still unequal.
            return this.CategoryId == other.CategoryId &&
                   this.RosterId == other.RosterId;
        }

        /// <summary>
        /// Equals ovveride
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Because the type must match exactly, a RosterToCategoryHistory never equals a plain
            // RosterToCategory that carries the same ids.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            RosterToCategory o = (RosterToCategory)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj1">RosterToCategory.</param>
        /// <param name="obj2">RosterToCategory.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(RosterToCategory obj1, RosterToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // A null on either side gives false here without calling Equals. Both null was already
            // caught by the reference check above.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// NotEquals
        /// </summary>
        /// <param name="obj1">RosterToCategory.</param>
        /// <param name="obj2">RosterToCategory.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(RosterToCategory obj1, RosterToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals <see cref="op_Equality"/> 
        /// </summary>
        /// <param name="obj1">RosterToCategory.</param>
        /// <param name="obj2">Object.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(RosterToCategory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not Equals <see cref="op_Inequality"/> 
        /// </summary>
        /// <param name="obj1">RosterToCategory.</param>
        /// <param name="obj2">Object.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(RosterToCategory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals  <see cref="op_Equality"/> 
        /// </summary>
        /// <param name="obj1">Object.</param>
        /// <param name="obj2">RosterToCategory.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(object obj1, RosterToCategory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The call goes through obj2, since only it is known to be a RosterToCategory.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Not Equals  <see cref="op_Inequality"/> 
        /// </summary>
        /// <param name="obj1">Object.</param>
        /// <param name="obj2">RosterToCategory.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(object obj1, RosterToCategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>returns HashCode</returns>
        public override int GetHashCode()
        {
            // This mixes the base hash with the two ids in the same order Equals checks them.
            // Example: base 1, both ids hashing to 0 gives (1*397 ^ 0)*397 ^ 0 = 157609.
            return
                (base.GetHashCode() * 397
                ^ this.CategoryId.GetHashCode()) * 397
                ^ this.RosterId.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the RosterToCategory class.
        /// </summary>
        public RosterToCategory() : base()
        { }
    }
}
