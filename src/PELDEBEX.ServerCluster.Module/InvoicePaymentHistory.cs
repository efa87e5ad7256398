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
     *  Partial generated entity class representing a InvoicePaymentHistory class object serializable instance.
     *
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:02
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    public class InvoicePaymentHistory : InvoicePayment, IHistoryBase
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties
		
		
		//%Field Description generation for "InvoiceId"
		/** 	<summary>
			*	Request for properties [Root.Internal.InvoiceId] in project [Accounting]:
			* 	InvoiceId
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public Guid InvoiceId
        {
            get;
            set;
        }
		//%Field Description generation for "PaymentMethodId"
		/** 	<summary>
			*	Request for properties [Root.Internal.PaymentMethodId] in project [Accounting]:
			* 	PaymentMethodId
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public Guid PaymentMethodId
        {
            get;
            set;
        }
		//%Field Description generation for "OrderIndex"
		/** 	<summary>
			*	Request for properties [Root.Internal.OrderIndex] in project [Accounting]:
			* 	OrderIndex
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public Int32 OrderIndex
        {
            get;
            set;
        }
        
        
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
        /// base.Equals resolves to InvoicePayment.Equals, so the payment fields are compared first.
        /// This class then adds OriginalId, Operation, InvoiceId and OrderIndex.
        /// </summary>
        public bool Equals(InvoicePaymentHistory other)
        {
            var ret = base.Equals(other);
            if (!ret)
                return false;
            bool bComparer;
			
			
			bComparer = this.OriginalId == other.OriginalId;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.Operation == other.Operation;
			if (!bComparer.Equals(true))
				return false;
			// InvoiceId and OrderIndex refer to the members declared in this class, not the hidden
			// base ones.
			bComparer = this.InvoiceId == other.InvoiceId;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.OrderIndex == other.OrderIndex;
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
            
            // Because the types must match exactly, a history record never equals the live
            // InvoicePayment it was copied from.
            if (obj.GetType() != GetType())
                return false;
			
			
            var _other = (InvoicePaymentHistory)obj;
            return Equals(_other);
        }

        public static bool operator==(InvoicePaymentHistory obj1, InvoicePaymentHistory obj2)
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
        
        public static bool operator != (InvoicePaymentHistory obj1, InvoicePaymentHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (InvoicePaymentHistory obj1, object obj2)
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
        
        public static bool operator != (InvoicePaymentHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (object obj1, InvoicePaymentHistory obj2)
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

        public static bool operator != (object obj1, InvoicePaymentHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash starts from the InvoicePayment hash and then folds in the same four fields that
        /// Equals adds, in the same order.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            unchecked
            {
				hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
				hashCode = (hashCode * 397) ^ Operation.GetHashCode();
				hashCode = (hashCode * 397) ^ InvoiceId.GetHashCode();
				hashCode = (hashCode * 397) ^ OrderIndex.GetHashCode();

                return hashCode;
            }
        }
        #endregion
        #endregion
		//%_body_end
	}
}
