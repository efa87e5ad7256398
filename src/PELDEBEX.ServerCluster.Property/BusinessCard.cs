using System;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property {
    /// <summary>
    /// The Item and Field attributes are read by persistence code outside this file;
    /// BackBinaryFileId has no Field attribute, unlike BinaryFileId.
    /// </summary>
    [DataContract]
    [Item("BusinessCard", true)]
    [Serializable]
    public class BusinessCard : ObjectBase, IEquatable<BusinessCard> {

        Guid m_backBinaryFileId;

        Guid m_binaryFileId;

        [DataMember]
        public Guid BackBinaryFileId {
            get {
                return this.m_backBinaryFileId;
            }
            set {
                this.m_backBinaryFileId = value;
            }
        }

        [DataMember]
        [Field("BinaryFileId")]
        public Guid BinaryFileId {
            get {
                return this.m_binaryFileId;
            }
            set {
                this.m_binaryFileId = value;
            }
        }

        #region	IEquatabl< BusinessCard >	Members

        /// <summary>Returns the result of an equality comparison with the passed BusinessCard instance.</summary>
        /// 
        /// <remarks>This is distinct from the implementation of operator ==, which only compares</remarks>
        /// the reference of the instance.
        /// <param name="other">BusinessCard instance to compare.</param>
        /// 
        /// <returns>
        /// true if this instance and the passed BusinessCard object are the same, otherwise false.
        /// </returns>
        public bool Equals(BusinessCard other) {
            // Casting to ObjectBase selects the base typed Equals, so the inherited fields are
            // compared first and the image identifiers are checked only when those match.
            if ( !base.Equals((ObjectBase)other) ) {
                return false;
            }
            // Both the front and back image identifiers must match; Guid.Empty on both sides
            // counts as equal.
            return this.BinaryFileId == other.BinaryFileId
                    && this.BackBinaryFileId == other.BackBinaryFileId;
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

            // Exact type match is required, so a BusinessCardHistory never equals a plain
            // BusinessCard with the same fields, which keeps Equals symmetric across the
            // hierarchy.
            if ( obj.GetType() != GetType() ) {
                return false;
            }

            var other = (BusinessCard)obj;
            return Equals(other);
        }

        /// <summary>Returns a hash code of this instance.</summary>
        /// 
        /// <returns>
        /// Hash code calculated from the values of the properties.
        /// </returns>
        public override int GetHashCode() {
            // Starting from the base hash keeps GetHashCode consistent with Equals, which also
            // includes the base comparison.
            int result = base.GetHashCode();
            // Multiplying by 397 before each XOR makes field order matter; overflow wraps silently
            // because the project is not shown to compile checked.
            result = (result * 397 ^ this.BinaryFileId.GetHashCode());
            result = (result * 397 ^ this.BackBinaryFileId.GetHashCode());
            return result;
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCard.</summary>
        /// 
        /// <param name="obj1">BusinessCard instance to compare.</param>
        /// <param name="obj2">BusinessCard instance to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(BusinessCard obj1, BusinessCard obj2) {
            // The reference check also makes two null operands equal before any member is touched.
            if ( ReferenceEquals(obj1, obj2) ) {
                return true;
            }
            // Casting to object avoids calling this overloaded operator again and recursing
            // forever.
            if ( ((object)obj1 == null) || ((object)obj2 == null) ) {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCard.</summary>
        /// 
        /// <param name="obj1">BusinessCard instance to compare.</param>
        /// <param name="obj2">BusinessCard instance to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(BusinessCard obj1, BusinessCard obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed object.</summary>
        /// 
        /// <param name="obj1">BusinessCard instance to compare.</param>
        /// <param name="obj2">Object to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(BusinessCard obj1, object obj2) {
            // This overload lets a BusinessCard be compared with an object reference; it passes
            // through the type-checked Equals(object), so other types give false.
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
        /// <param name="obj1">BusinessCard instance to compare.</param>
        /// <param name="obj2">Object to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(BusinessCard obj1, object obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCard.</summary>
        /// 
        /// <param name="obj1">Object to compare.</param>
        /// <param name="obj2">BusinessCard instance to compare.</param>
        /// 
        /// <returns>true if 2 instances are the same, otherwise false.</returns>
        public static bool operator ==(object obj1, BusinessCard obj2) {
            if ( ReferenceEquals(obj1, obj2) ) {
                return true;
            }
            if ( ((object)obj1 == null) || ((object)obj2 == null) ) {
                return false;
            }
            // Equality is evaluated on the BusinessCard side, since obj1 may be of any type.
            return obj2.Equals(obj1);
        }

        /// <summary>Returns the result of an equality comparison with the passed BusinessCard.</summary>
        /// 
        /// <param name="obj1">Object to compare.</param>
        /// <param name="obj2">BusinessCard instance to compare.</param>
        /// 
        /// <returns>false if 2 instances are the same, otherwise true.</returns>
        public static bool operator !=(object obj1, BusinessCard obj2) {
            return !(obj1 == obj2);
        }

        #endregion

    }
}
