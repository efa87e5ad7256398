/*
 * Pairs an integer waybill number with a WaybillType on top of ObjectBase and makes the pair a
 * data contract with value equality. Equals checks the base state and then both fields. The
 * operator overloads route through Equals, and GetHashCode mixes the same two values.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	#region WaybillNumber
	[Serializable]
	[DataContract]
	public class WaybillNumber : ObjectBase, IEquatable<WaybillNumber> {
		private int _number;
		private WaybillType _type;

		#region get set private values
		[DataMember]
		public int Number {
			get {
				return _number;
			}
			set {
				_number = value;
			}
		}
		[DataMember]
		public WaybillType Type {
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		#endregion

		#region IEquatable<WaybillNumber> Members
		public bool Equals(WaybillNumber other) {
			// Base state is compared first; after that, two instances that both have Number 5 but
			// different Types still compare unequal.
			if ( !base.Equals(other) ) return false;

			return this.Number ==   other.Number && 
			       this.Type == other.Type ;
		}
		#endregion

		#region Overide bool Equal object obj
		public override bool Equals(object obj) {
			if (ReferenceEquals(obj, this)) return true;

			if ( obj == null ) return false;

			if ( obj.GetType() != this.GetType() ) return false;

			WaybillNumber o = (WaybillNumber) obj;
			return this.Equals(o);
		}
		#endregion

		#region Operator ==, !=
		public static bool operator == (WaybillNumber obj1, WaybillNumber obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WaybillNumber obj1, WaybillNumber obj2) {
			return !(obj1 == obj2);
		}
		
		public static bool operator == (WaybillNumber obj1, object obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			// After the same-reference test, null on either side gives false, so null == null is
			// true but an instance never equals null.
			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals(obj2, null) ) return false;

			return obj1.Equals(obj2);
			
		}

		public static bool operator != (WaybillNumber obj1, object obj2) {
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WaybillNumber obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals(obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj2.Equals(obj1);
		}


		public static bool operator != (object obj1, WaybillNumber obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			// With a base hash of 2 and Number 3, this step gives 2 * 397 = 794 and then 794 ^ 3 =
			// 793, since an int hashes to itself; Type is folded in the same way on the next line.
			hash =  hash * 397 ^ this.Number.GetHashCode();
			hash =  hash * 397 ^ this.Type.GetHashCode();
	 
			return hash;
		}
		#endregion

    #region Constructor
		public WaybillNumber() : base() { }
		#endregion
	}

	#endregion
}
