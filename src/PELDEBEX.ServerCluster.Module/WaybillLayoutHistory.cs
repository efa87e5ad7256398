/*
 * Extends a WaybillLayout with the id of the record it copies and an access operation, so the copy
 * can be kept as a history entry and exchanged as a data contract. Equality and hashing start from
 * the base layout's and add these two values. Every == and != overload ends in Equals, so the
 * operators, Equals and GetHashCode agree.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	#region WaybillLayoutHistory
	[Serializable]
	[DataContract]
	public class WaybillLayoutHistory : WaybillLayout, IHistoryBase {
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

		#region IEquatable<WaybillLayoutHistory> Members
		public bool Equals(WaybillLayoutHistory other) {
			if ( !base.Equals(other) ) return false;

			return this.OriginalId ==   other.OriginalId && 
			       this.Operation == other.Operation ;
		}
		#endregion

		#region Overide bool Equal object obj
		public override bool Equals(object obj) {
			if (ReferenceEquals(obj, this)) return true;

			if ( obj == null ) return false;

			// The exact runtime type must match, so a plain WaybillLayout with identical layout
			// fields never equals a WaybillLayoutHistory through this method.
			if ( obj.GetType() != this.GetType() ) return false;

			WaybillLayoutHistory o = (WaybillLayoutHistory) obj;
			return this.Equals(o);
		}
		#endregion

		#region Operator ==, !=
		public static bool operator == (WaybillLayoutHistory obj1, WaybillLayoutHistory obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			// ReferenceEquals is used instead of == null, because == null inside this operator
			// would call the operator again and recurse; the both-null case already returned true
			// above.
			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WaybillLayoutHistory obj1, WaybillLayoutHistory obj2) {
			return !(obj1 == obj2);
		}
		
		public static bool operator == (WaybillLayoutHistory obj1, object obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals(obj2, null) ) return false;

			return obj1.Equals(obj2);
			
		}

		public static bool operator != (WaybillLayoutHistory obj1, object obj2) {
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WaybillLayoutHistory obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals(obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj2.Equals(obj1);
		}


		public static bool operator != (object obj1, WaybillLayoutHistory obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			// Each step computes (hash * 397) ^ value, since * binds tighter than ^; for example,
			// a base hash of 1 and an OriginalId hash of 5 give 397 ^ 5 = 392.
			hash =  hash * 397 ^ this.OriginalId.GetHashCode();
			hash =  hash * 397 ^ this.Operation.GetHashCode();
	 
			return hash;
		}
		#endregion

    #region Constructor
		public WaybillLayoutHistory() : base() { }
		#endregion
	}

	#endregion
}
