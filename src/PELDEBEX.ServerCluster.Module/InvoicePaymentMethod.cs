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
     *  Partial generated entity class representing a InvoicePaymentMethod class object serializable instance.
     *  Generated from [Jalrinex.Accounting.Tasks.A.Instances.AC_InvoicePaymentMethod]
     *  </summary>
     *  <remarks>
     *  	Date of Entity Model : 2015-12-21 10:01:02
     *  </remarks>
     */
	[Serializable]
	[DataContract]
    //%:Documentator
    [ItemAttribute("InvoicePaymentMethod", false)]
    public class InvoicePaymentMethod : ObjectBase, IEquatable<InvoicePaymentMethod>, IDefault, IOrderIndex, IName
    //%:Region
    {
		//%_body_begin

        //%Region 3:Properties
        #region Properties

		//%Field Description generation for "Name"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.Name] in project [Accounting]:
			* 	Name
			* 	</br>
			*	Specification:
			* 	[Add-long-description-here].
			*	</summary>
			*	<remarks>
			*	[get]	

			*	[set]	

			*	</remarks>
			*/
		//%:Field
		[DataMember]
		[Field("Name")]
        public string Name
		{
			get;
			set;
		}
		//%Field Description generation for "IsDefault"
		/** 	<summary>
			*	Request for properties [Root.ExposedProperties.IsDefault] in project [Accounting]:
			* 	IsDefault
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
		[DataMember]
		[Field("IsDefault")]
        public bool IsDefault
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
        [Field("OrderIndex")]
		[DataMember]
        public Int32 OrderIndex
        {
            get;
            set;
        }

        #endregion


        #region Overrides
        /// <summary>
        /// ToString returns Name unchanged, so it returns null when Name is unset.
        /// </summary>
        public override string ToString()
        {
			return Name;
        }

		#region Equatable

		/// <summary>
		/// Name, IsDefault and OrderIndex all take part in equality. Reordering the methods
		/// therefore changes equality, and with it the hash.
		/// </summary>
		public bool Equals(InvoicePaymentMethod other)
		{
			var ret = base.Equals(other);
			if (!ret)
				return false;
			bool bComparer;


			// The string comparison is ordinal. Null Name equals only null.
			bComparer = this.Name == other.Name;
			if (!bComparer.Equals(true))
				return false;
			bComparer = this.IsDefault == other.IsDefault;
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

			// The exact-type check keeps an InvoicePaymentMethodHistory from ever equalling an
			// InvoicePaymentMethod.
			if (obj.GetType() != GetType())
				return false;


			var _other = (InvoicePaymentMethod) obj;
			return Equals(_other);
		}

		public static bool operator ==(InvoicePaymentMethod obj1, InvoicePaymentMethod obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(obj1, null))
				return false;

			if (ReferenceEquals(obj2, null))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePaymentMethod obj1, InvoicePaymentMethod obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(InvoicePaymentMethod obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator !=(InvoicePaymentMethod obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, InvoicePaymentMethod obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;

			if (ReferenceEquals(null, obj1))
				return false;

			if (ReferenceEquals(null, obj2))
				return false;

			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, InvoicePaymentMethod obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The hash must cover the same fields as Equals. When a field is added to one of them, it
		/// must be added to the other.
		/// </summary>
		public override int GetHashCode()
		{
			var hashCode = base.GetHashCode();
			unchecked
			{
			// A null Name is handled inside GetObjectHashCode, not by calling GetHashCode on the
			// value.
			hashCode = (hashCode* 397) ^ Utils.Common.EquatableUtils.GetObjectHashCode(Name);
			hashCode = (hashCode* 397) ^ IsDefault.GetHashCode();
			hashCode = (hashCode* 397) ^ OrderIndex.GetHashCode();

				return hashCode;
			}
		}
		#endregion
		#endregion
		//%_body_end
	}
}
