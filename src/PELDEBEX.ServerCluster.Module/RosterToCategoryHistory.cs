namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    using PELDEBEX.ServerCluster;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Represents the Roster to Category History.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class RosterToCategoryHistory : RosterToCategory, IHistoryBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets original id.
        /// </summary>
        /// <value>
        /// The original id.
        /// </value>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Gets or sets access operation.
        /// </summary>
        /// <value>
        /// The Operation type.
        /// </value>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #endregion
        #region IEquatable

        /// <summary>
        /// Compares this instance of RosterToCategoryHistory to another instance of RosterToCategoryHistory.
        /// </summary>
        /// <param name="other">Another instance of RosterToCategoryHistory.</param>
        /// <returns>true if both the instances are equal; otherwise, false.</returns>
        public bool Equals(RosterToCategoryHistory other)
        {
            // The base Equals(RosterToCategory) checks ObjectBase and both ids, so a history entry
            // matches only when the link fields also match.
            if (!base.Equals(other))
            {
                return false;
            }

            // Two history rows for the same link still differ when they record a different
            // original id or operation.
            return this.OriginalId == other.OriginalId &&
                   this.Operation == other.Operation;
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

            // The exact type check keeps a history row from comparing equal to the plain link it
            // was recorded from.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            RosterToCategoryHistory o = (RosterToCategoryHistory)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj1">RosterToCategoryHistory.</param>
        /// <param name="obj2">RosterToCategoryHistory.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(RosterToCategoryHistory obj1, RosterToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Null operands are settled here, so the Equals call below always gets a non-null
            // argument.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// NotEquals
        /// </summary>
        /// <param name="obj1">RosterToCategoryHistory.</param>
        /// <param name="obj2">RosterToCategoryHistory.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(RosterToCategoryHistory obj1, RosterToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals <see cref="op_Equality"/> 
        /// </summary>
        /// <param name="obj1">RosterToCategoryHistory.</param>
        /// <param name="obj2">Object.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(RosterToCategoryHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // This goes through the virtual Equals(object), so a non-history object gives false on
            // the type check.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Not Equals <see cref="op_Inequality"/> 
        /// </summary>
        /// <param name="obj1">RosterToCategoryHistory.</param>
        /// <param name="obj2">Object.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(RosterToCategoryHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Equals  <see cref="op_Equality"/> 
        /// </summary>
        /// <param name="obj1">Object.</param>
        /// <param name="obj2">RosterToCategoryHistory.</param>
        /// <returns>true if both the instances are equal; otherwise, false</returns>
        public static bool operator ==(object obj1, RosterToCategoryHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // obj2 is the only side known to be a history row, so the comparison runs from it.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Not Equals  <see cref="op_Inequality"/> 
        /// </summary>
        /// <param name="obj1">Object.</param>
        /// <param name="obj2">RosterToCategoryHistory.</param>
        /// <returns>true if both the instances are not equal; otherwise, false</returns>
        public static bool operator !=(object obj1, RosterToCategoryHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>returns HashCode</returns>
        public override int GetHashCode()
        {
            // The link hash from RosterToCategory comes first, then OriginalId and Operation are
            // mixed in, matching the fields Equals compares.
            return
                (base.GetHashCode() * 397
                ^ this.OriginalId.GetHashCode()) * 397
                ^ this.Operation.GetHashCode();
        }
        #endregion


        /// <summary>
        /// Initializes a new instance of the RosterToCategoryHistory class.
        /// </summary>
        public RosterToCategoryHistory()
            : base()
        { }
    }
}
