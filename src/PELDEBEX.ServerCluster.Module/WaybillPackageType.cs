/*
 * Describes a selectable waybill package type with a name, a default flag and a sort position,
 * tagged with Item and Field attributes and serialized as a data contract. Equals compares the
 * base state plus all three values, and the == and != overloads funnel into it. GetHashCode folds
 * the same values together, so hashing stays consistent with equality.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module {
	#region WaybillPackageType
	[Serializable]
	[Item("WaybillPackageType", false)]
	[DataContract]
	public class WaybillPackageType : ObjectBase, IEquatable<WaybillPackageType>, IName, IDefault, IOrderIndex {
		private string _name;
		private bool _isDefault;
		private int _orderIndex;

		#region get set private values
		[Field("Name")]
		[DataMember]
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		[Field("IsDefault")]
		[DataMember]
		public bool IsDefault {
			get {
				return _isDefault;
			}
			set {
				_isDefault = value;
			}
		}
		[Field("OrderIndex")]
		[DataMember]
		public int OrderIndex {
			get {
				return _orderIndex;
			}
			set {
				_orderIndex = value;
			}
		}
		#endregion

		/// <summary>
		/// Returns Name directly, so the result is null when no name has been assigned.
		/// </summary>
		public override string ToString() {
			return Name;
		}

		#region IEquatable<WaybillPackageType> Members
		public bool Equals(WaybillPackageType other) {
			if ( !base.Equals(other) ) return false;

			// String == compares by value, ordinally and case-sensitively, so "Box" and "box"
			// differ. Records with the same name but a different OrderIndex or IsDefault are also
			// unequal.
			return this.Name ==   other.Name &&  
			       this.IsDefault == other.IsDefault && 
			       this.OrderIndex == other.OrderIndex ;
		}
		#endregion

		#region Overide bool Equal object obj
		public override bool Equals(object obj) {
			if (ReferenceEquals(obj, this)) return true;

			if ( obj == null ) return false;

			// The exact type test keeps a WaybillPackageTypeHistory from ever equalling a plain
			// WaybillPackageType here.
			if ( obj.GetType() != this.GetType() ) return false;

			WaybillPackageType o = (WaybillPackageType) obj;
			return this.Equals(o);
		}
		#endregion

		#region Operator ==, !=
		public static bool operator == (WaybillPackageType obj1, WaybillPackageType obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WaybillPackageType obj1, WaybillPackageType obj2) {
			return !(obj1 == obj2);
		}
		
		public static bool operator == (WaybillPackageType obj1, object obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals(obj2, null) ) return false;

			return obj1.Equals(obj2);
			
		}

		public static bool operator != (WaybillPackageType obj1, object obj2) {
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WaybillPackageType obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals(obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj2.Equals(obj1);
		}


		public static bool operator != (object obj1, WaybillPackageType obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			hash =  hash * 397 ^ EquatableUtils.GetObjectHashCode(this.Name);
			// A bool hashes to 1 or 0, so flipping IsDefault changes the result. All three fields
			// are mutable, so an instance changed after being put into a hash set, or after being
			// used as a dictionary key, can no longer be found.
			hash =  hash * 397 ^ this.IsDefault.GetHashCode();
			hash =  hash * 397 ^ this.OrderIndex.GetHashCode();
	 
			return hash;
		}
		#endregion

    #region Constructor
		public WaybillPackageType() : base() { }
		#endregion
	}

	#endregion
}
