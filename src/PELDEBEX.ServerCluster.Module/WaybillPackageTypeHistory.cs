/*
 * Turns a WaybillPackageType into a history entry by adding the id of the original record and the
 * AccessOperation applied to it, both serialized as data members. Comparison and hashing run the
 * package type's logic first and then add these two values. The operator overloads all end in
 * Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	#region WaybillPackageTypeHistory
	[Serializable]
	[DataContract]
	public class WaybillPackageTypeHistory : WaybillPackageType, IHistoryBase {
		/// <summary>
		/// Holds Guid.Empty until assigned, because the constructor leaves it untouched.
		/// </summary>
		private System.Guid _originalId;
		private PELDEBEX.ServerCluster.Object.AccessOperation _operation;

		#region get set private values
		[DataMember]
		public Guid OriginalId {
			get {
				return _originalId;
			}
			set {
				_originalId = value;
			}
		}
		[DataMember]
		public AccessOperation Operation {
			get {
				return _operation;
			}
			set {
				_operation = value;
			}
		}
		#endregion

		#region IEquatable<WaybillPackageTypeHistory> Members
		public bool Equals(WaybillPackageTypeHistory other) {
			// The original id and operation are checked only after name, default flag and order
			// have matched in the base comparison.
			if ( !base.Equals(other) ) return false;

			return this.OriginalId ==   other.OriginalId && 
			       this.Operation == other.Operation ;
		}
		#endregion

		#region Overide bool Equal object obj
		public override bool Equals(object obj) {
			if (ReferenceEquals(obj, this)) return true;

			if ( obj == null ) return false;

			if ( obj.GetType() != this.GetType() ) return false;

			WaybillPackageTypeHistory o = (WaybillPackageTypeHistory) obj;
			return this.Equals(o);
		}
		#endregion

		#region Operator ==, !=
		public static bool operator == (WaybillPackageTypeHistory obj1, WaybillPackageTypeHistory obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WaybillPackageTypeHistory obj1, WaybillPackageTypeHistory obj2) {
			return !(obj1 == obj2);
		}
		
		public static bool operator == (WaybillPackageTypeHistory obj1, object obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals(obj2, null) ) return false;

			return obj1.Equals(obj2);
			
		}

		public static bool operator != (WaybillPackageTypeHistory obj1, object obj2) {
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WaybillPackageTypeHistory obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals(obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			// obj2 is the known history instance, so its Equals(object) runs and rejects obj1
			// unless obj1 has the same runtime type.
			return obj2.Equals(obj1);
		}


		public static bool operator != (object obj1, WaybillPackageTypeHistory obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			// Starts from the package type's hash, which already covers Name, IsDefault and
			// OrderIndex, then multiplies by 397 and XORs in each history value.
			hash =  hash * 397 ^ this.OriginalId.GetHashCode();
			hash =  hash * 397 ^ this.Operation.GetHashCode();
	 
			return hash;
		}
		#endregion

    #region Constructor
		public WaybillPackageTypeHistory() : base() { }
		#endregion
	}

	#endregion
}
