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
     *  Partial generated entity class representing a InvoiceNumber class object serializable instance.
     *  Generated from [Jalrinex.Accounting.Tasks.A.Instances.AC_InvoiceNumber]
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:01
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    [ItemAttribute("InvoiceNumber", false)]
    public class InvoiceNumber : ObjectBase, IEquatable<InvoiceNumber>
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties

		//%Field Description generation for "Number"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Number] in project [Accounting]:
			* 	Number
			* 	</br>
			*	Specification:
			* 	The Number is a sequential numeric value representation of the Invoice Number.
			* 	</br>
			* 	each invoice number sequence is identified by the [Type] field.
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
        [Field("Number")]
        public int Number
        {
            get;
            set;
        }
        
        
		//%Field Description generation for "Type"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Type] in project [Accounting]:
			* 	Type
			* 	</br>
			*	Specification:
			*	[Add-long-description-here].
			*
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
        [Field("Type")] 
		string m_types;
		[DataMember]
        public InvoiceType Type
        {
            get;
            set;
        }

        #endregion


        #region Overrides
        
		#region Equatable

		/// <summary>
		/// Value equality starts from the base comparison; when that returns false the own fields
		/// are never looked at. Number and Type are compared only after the base check passes.
		/// </summary>
		public bool Equals(InvoiceNumber other)
		{
			var ret = base.Equals(other);
			if (!ret)
				return false;
			bool bComparer;


			bComparer = this.Number == other.Number;
			if (!bComparer.Equals(true))
				return false;
			// Type is compared with ==, so the result depends on how InvoiceType defines equality.
			bComparer = this.Type == other.Type;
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

			// The exact runtime type must match, so a derived instance never equals a base
			// instance even when every shared field is equal.
			if (obj.GetType() != GetType())
				return false;


			var _other = (InvoiceNumber) obj;
			return Equals(_other);
		}

		public static bool operator ==(InvoiceNumber obj1, InvoiceNumber obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null))
				return false;

			if (ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoiceNumber obj1, InvoiceNumber obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// This overload and the one with object on the left let an InvoiceNumber be compared
		/// against a plain object reference. Both route to Equals(object), which keeps the
		/// exact-type rule.
		/// </summary>
		public static bool operator ==(InvoiceNumber obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoiceNumber obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, InvoiceNumber obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			// The call is made on obj2, the typed operand, so the InvoiceNumber override decides
			// the result whichever side it stands on.
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, InvoiceNumber obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The hash folds in the same fields that Equals compares, so equal instances give equal
		/// hashes. The order of the fields matters: the running value is multiplied by 397 before
		/// each XOR.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = base.GetHashCode();
			// Multiplying by 397 overflows int quickly. Unchecked lets it wrap instead of
			// throwing, which is harmless for a hash.
			unchecked
			{
			hashCode = (hashCode* 397) ^ Number.GetHashCode();
			hashCode = (hashCode* 397) ^ Type.GetHashCode();

				return hashCode;
			}
		}
		#endregion
		#endregion
		//%_body_end
	}
}
