using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
//+:cnd:noEmit
//%using
using PELDEBEX.ServerCluster.Object;

// ReSharper disable CheckNamespace
namespace PELDEBEX.ServerCluster.Module
// ReSharper restore CheckNamespace
{
	//%Region 1:DataObject Declaration
	//%Documentor
	/** 	<summary>
     *  Partial generated entity class representing a InvoicePaymentMethodHistory class object serializable instance.
     *
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:02
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    public class InvoicePaymentMethodHistory : InvoicePaymentMethod, IHistoryBase
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties

		//%Field Description generation for "OriginalId"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.OriginalId] in project [Accounting]:
			* 	OriginalId
			* 	</br>
			*	Specification:
			* 	the identifier from the primary table instance.
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public Guid OriginalId
        {
            get;
            set;
        }
        
        
		//%Field Description generation for "Operation"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Operation] in project [Accounting]:
			* 	Operation
			* 	</br>
			*	Specification:
			* 	the current action performed on the instance.
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public AccessOperation Operation
        {
            get;
            set;
        }
        
        #endregion


        #region Overrides
        
        #region IEquatable
        /// <summary>
        /// The InvoicePaymentMethod fields are compared first through base.Equals. OriginalId and
        /// Operation are then compared on top of them.
        /// </summary>
        public bool Equals(InvoicePaymentMethodHistory other)
        {
            var ret = base.Equals(other);
            if (!ret)
                return false;
            bool bComparer;
			
			
			// OriginalId is compared as a Guid value. An unset id equals another unset id.
			bComparer = this.OriginalId == other.OriginalId;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.Operation == other.Operation;
			if (!bComparer.Equals(true))
				return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (ReferenceEquals(null, obj))
                return false;
            
            // The exact runtime type decides, so a history row and its live counterpart are never
            // equal.
            if (obj.GetType() != GetType())
                return false;
			
			
            var _other = (InvoicePaymentMethodHistory)obj;
            return Equals(_other);
        }

        public static bool operator==(InvoicePaymentMethodHistory obj1, InvoicePaymentMethodHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            //Left Hand operrand is NULL
            if (ReferenceEquals(obj1, null))
                return false;

            //Right Hand operrand is null
            if (ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }
        
        public static bool operator != (InvoicePaymentMethodHistory obj1, InvoicePaymentMethodHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (InvoicePaymentMethodHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            //Left Hand operrand is NULL
            if (ReferenceEquals(null, obj1))
                return false;

            //Right Hand operrand is null
            if (ReferenceEquals(null, obj2))
                return false;

            return obj1.Equals(obj2);
        }
        
        public static bool operator != (InvoicePaymentMethodHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (object obj1, InvoicePaymentMethodHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            //Left Hand operrand is NULL
            if (ReferenceEquals(null, obj1))
                return false;

            //Right Hand operrand is null
            if (ReferenceEquals(null, obj2))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator != (object obj1, InvoicePaymentMethodHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash chains on from the InvoicePaymentMethod hash, with OriginalId first and then
        /// Operation. This matches the order in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            unchecked
            {
				// Each step multiplies by 397 inside unchecked, so wraparound is expected and
				// allowed.
				hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
				hashCode = (hashCode * 397) ^ Operation.GetHashCode();

                return hashCode;
            }
        }
        #endregion
        #endregion
		//%_body_end
	}
}
