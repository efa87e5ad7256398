using System;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property {
    /// <summary>
    /// A history record carries every BusinessCard field plus the identity and operation of the
    /// change, so it can be stored beside the live card.
    /// </summary>
    [DataContract]
    [Serializable]
    public class BusinessCardHistory : BusinessCard, IHistoryBase {

        Guid m_originalId;

        [DataMember]
        public Guid OriginalId {
            get {
                return this.m_originalId;
            }
            set {
                this.m_originalId = value;
            }
        }

        AccessOperation m_operation;

        [DataMember]
        public AccessOperation Operation {
            get {
                return this.m_operation;
            }
            set {
                this.m_operation = value;
            }
        }

        Guid m_entityId;

        [DataMember]
        public Guid EntityId {
            get {
                return this.m_entityId;
            }
            set {
                this.m_entityId = value;
            }
        }

        #region	IEquatabl< BusinessCardHistory >	Members

        /// <summary>Returns the result of an equality comparison with the passed BusinessCardHistory instance.</summary>
        /// 
        /// <remarks>This is distinct from the implementation of operator ==, which only compares</remarks>
        /// the reference of the instance.
        /// <param name="other">BusinessCardHistory instance to compare.</param>
        /// 
        /// <returns>
        /// true if this instance and the passed BusinessCardHistory object are the same, otherwise false.
        /// </returns>
        public bool Equals(BusinessCardHistory other) {
            // Runs the BusinessCard comparison first, including its ObjectBase fields, then adds
            // the three history fields.
            if ( !base.Equals((BusinessCard)other) ) {
                return false;
            }
            // OriginalId, Operation and EntityId must all match, so two records of the same change
            // with different operations stay distinct.
            return this.OriginalId == other.OriginalId
                    && this.Operation == other.Operation
                    && this.EntityId == other.EntityId;
        }

        #endregion

        #region	Overrides for RelationShip

        /// <summary>Returns the result of an equality comparison with the passed object.</summary>
        /// 
        /// <param name="obj">Object to compare.</param>
        /// 	
        /// <returns>true if this instance and the passed object are the same, otherwise false.</returns>
        public override bool Equals(object obj) {
            if ( obj == (object)this ) {
                return true;
            }

            if ( obj == null ) {
                return false;
            }

            // An exact type match keeps a history record from being equal to its base BusinessCard
            // even when the shared fields match.
            if ( obj.GetType() != GetType() ) {
                return false;
            }

            var other = (BusinessCardHistory)obj;
            return Equals(other);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCardHistory.</summary>
        /// 
        /// <param name="obj1">BusinessCardHistory instance to compare.</param>
        /// <param name="obj2">BusinessCardHistory instance to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(BusinessCardHistory obj1, BusinessCardHistory obj2) {
            if ( ReferenceEquals(obj1, obj2) ) {
                return true;
            }
            // The casts to object keep this null test from calling the overloaded operator and
            // recursing.
            if ( ((object)obj1 == null) || ((object)obj2 == null) ) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCardHistory.</summary>
        /// 
        /// <param name="obj1">BusinessCardHistory instance to compare.</param>
        /// <param name="obj2">BusinessCardHistory instance to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(BusinessCardHistory obj1, BusinessCardHistory obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed object.</summary>
        /// 
        /// <param name="obj1">BusinessCardHistory instance to compare.</param>
        /// <param name="obj2">Object to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(BusinessCardHistory obj1, object obj2) {
            // Object overloads are needed because the base class declares its own; without them a
            // comparison with object would be ambiguous or fall back to BusinessCard rules.
            if ( ReferenceEquals(obj1, obj2) ) {
                return true;
            }
            if ( ((object)obj1 == null) || ((object)obj2 == null) ) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed object.</summary>
        /// 
        /// <param name="obj1">BusinessCardHistory instance to compare.</param>
        /// <param name="obj2">Object to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(BusinessCardHistory obj1, object obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCardHistory.</summary>
        /// 
        /// <param name="obj1">Object to compare.</param>
        /// <param name="obj2">BusinessCardHistory instance to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(object obj1, BusinessCardHistory obj2) {
            if ( ReferenceEquals(obj1, obj2) ) {
                return true;
            }
            if ( ((object)obj1 == null) || ((object)obj2 == null) ) {
                return false;
            }
            // The comparison always runs on the BusinessCardHistory operand, so obj1 only needs to
            // be a non-null object.
            return obj2.Equals(obj1);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCardHistory.</summary>
        /// 
        /// <param name="obj1">Object to compare.</param>
        /// <param name="obj2">BusinessCardHistory instance to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(object obj1, BusinessCardHistory obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>Returns a hash code of this instance.</summary>
        /// 
        /// <returns>
        /// Hash code calculated from the values of the properties.
        /// </returns>
        public override int GetHashCode() {
            // The base hash already includes the card fields, and each history field is mixed in
            // the same order Equals checks them.
            int result = base.GetHashCode();
            result = (result * 397 ^ this.OriginalId.GetHashCode());
            result = (result * 397 ^ this.Operation.GetHashCode());
            result = (result * 397 ^ this.EntityId.GetHashCode());
            return result;
        }

        #endregion

    }
}
