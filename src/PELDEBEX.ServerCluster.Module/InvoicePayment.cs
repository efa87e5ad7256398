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
     *  Partial generated entity class representing a InvoicePayment class object serializable instance.
     *  Generated from [Jalrinex.Accounting.Tasks.A.Instances.AC_InvoicePayment]
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:02
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    [ItemAttribute("InvoicePayment", false)]
    public class InvoicePayment : ObjectBase, IEquatable<InvoicePayment>
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties

		//%Field Description generation for "Date"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Date] in project [Accounting]:
			* 	Date
			* 	</br>
			*	Specification:
			* 	the date of presentation of the service.
			*
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        [Field("Date")]
        public DateTime Date
        {
            get;
            set;
        }
        
        
		//%Field Description generation for "Amount"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Amount] in project [Accounting]:
			* 	Amount
			* 	</br>
			*	Specification:
			* 	The amount of the transaction.
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("Amount")]
		[DataMember]
        public decimal Amount
        {
            get;
            set;
        }
        
		//%Field Description generation for "PaymentMethod"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.PaymentMethod] in project [Accounting]:
			* 	PaymentMethod
			* 	</br>
			*	Specification:
			* 	the payment method to use for to define the situation of the transaction.
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        public InvoicePaymentMethod PaymentMethod
        {
            get;
            set;
        }
        
        
		//%Field Description generation for "Description"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Description] in project [Accounting]:
			* 	Description
			* 	</br>
			*	Specification:
			* 	Payment description.
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("Description")]
		[DataMember]
        public string Description
        {
            get;
            set;
        }   
        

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
        [Field("InvoiceId")]
		[DataMember]
        public Guid InvoiceId
        {
            get;
            set;
        }
        /// <summary>
        /// PaymentMethodId and OrderIndex are protected, so they can be read and set only by this
        /// class and its derived types.
        /// </summary>
        [DataMember]
        [Field("PaymentMethodId")]
        protected Guid PaymentMethodId
        {
            get;
            set;
        }
        
        
        [DataMember]
        [Field("OrderIndex")]
        protected Int32 OrderIndex
        {
            get;
            set;
        }
        
        #endregion


        #region Overrides
        
		#region Equatable

		/// <summary>
		/// Only Date, Amount, PaymentMethod and Description take part beyond the base comparison.
		/// InvoiceId, PaymentMethodId and OrderIndex are never compared, so two payments that
		/// differ only in those fields are equal.
		/// </summary>
		public bool Equals(InvoicePayment other)
		{
			var ret = base.Equals(other);
			if (!ret)
				return false;
			bool bComparer;


			// Date is compared with DateTime ==, which compares ticks only. Two values with the
			// same ticks but different Kind are equal.
			bComparer = this.Date == other.Date;
			if (!bComparer.Equals(true))
				return false;
			// Decimal == compares numeric value, so 1.0m equals 1.00m. Decimal GetHashCode gives
			// these the same hash, which keeps the hash consistent with this comparison.
			bComparer = this.Amount == other.Amount;
			if (!bComparer.Equals(true))
				return false;
			// PaymentMethod uses the InvoicePaymentMethod == operator. Two null references compare
			// equal; one null against a non-null is unequal. Otherwise the comparison is by value.
			bComparer = this.PaymentMethod == other.PaymentMethod;
			if (!bComparer.Equals(true))
				return false;
			// Strings are compared ordinally and case-sensitively. Null equals only null.
			bComparer = this.Description == other.Description;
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

			if (obj.GetType() != GetType())
				return false;


			var _other = (InvoicePayment) obj;
			return Equals(_other);
		}

		public static bool operator ==(InvoicePayment obj1, InvoicePayment obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null))
				return false;

			if (ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePayment obj1, InvoicePayment obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(InvoicePayment obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePayment obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, InvoicePayment obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, InvoicePayment obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			var hashCode = base.GetHashCode();
			unchecked
			{
			hashCode = (hashCode* 397) ^ Date.GetHashCode();
			hashCode = (hashCode* 397) ^ Amount.GetHashCode();
			// Reference-typed members are hashed through GetObjectHashCode, not by calling
			// GetHashCode directly, so that a null PaymentMethod or Description is handled there.
			hashCode = (hashCode* 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(PaymentMethod);
			hashCode = (hashCode* 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(Description);

				return hashCode;
			}
		}
		#endregion
		#endregion
		//%_body_end
	}
}
