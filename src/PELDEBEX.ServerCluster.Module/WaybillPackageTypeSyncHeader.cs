/*
 * Holds a package type's Name on top of GuidIdSyncHeader as a serializable data contract. Equality
 * adds a Name check to the base header comparison, and every == and != overload ends in Equals.
 * GetHashCode extends the base hash with Name so that hashing and equality stay in step.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module {
	#region WaybillPackageTypeSyncHeader
	[Serializable]
	[DataContract]
	public class WaybillPackageTypeSyncHeader : GuidIdSyncHeader {
		private string _name;

		#region get set private values
		[DataMember]
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		#endregion

		#region IEquatable<WaybillPackageTypeSyncHeader> Members
		public bool Equals(WaybillPackageTypeSyncHeader other) {
			if ( !base.Equals(other) ) return false;

			// The string comparison is ordinal and case-sensitive; two null names are equal, while
			// a null name and an empty name are not.
			return this.Name == other.Name;
		}
		#endregion

		#region Overide bool Equal object obj
		public override bool Equals(object obj) {
			if (ReferenceEquals(obj, this)) return true;

			if ( obj == null ) return false;

			// Objects of different runtime types never compare equal, even if they share a base
			// header and a name.
			if ( obj.GetType() != this.GetType() ) return false;

			WaybillPackageTypeSyncHeader o = (WaybillPackageTypeSyncHeader) obj;
			return this.Equals(o);
		}
		#endregion

		#region Operator ==, !=
		public static bool operator == (WaybillPackageTypeSyncHeader obj1, WaybillPackageTypeSyncHeader obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			// A plain == null would re-enter this operator, which is why ReferenceEquals is used
			// for the null tests.
			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WaybillPackageTypeSyncHeader obj1, WaybillPackageTypeSyncHeader obj2) {
			return !(obj1 == obj2);
		}
		
		public static bool operator == (WaybillPackageTypeSyncHeader obj1, object obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals((object)obj1, null) || ReferenceEquals(obj2, null) ) return false;

			return obj1.Equals(obj2);
			
		}

		public static bool operator != (WaybillPackageTypeSyncHeader obj1, object obj2) {
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WaybillPackageTypeSyncHeader obj2) {
			if ( ReferenceEquals(obj1, obj2) ) return true;

			if ( ReferenceEquals(obj1, null) || ReferenceEquals((object)obj2, null) ) return false;

			return obj2.Equals(obj1);
		}


		public static bool operator != (object obj1, WaybillPackageTypeSyncHeader obj2) {
			return !(obj1 == obj2);
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode() {
			int hash = base.GetHashCode();
			// Uses the same fold as the other types, (hash * 397) ^ the hash of Name, so equal
			// names on equal headers yield equal hashes.
			hash =  hash * 397 ^ EquatableUtils.GetObjectHashCode(this.Name);
	 
			return hash;
		}
		#endregion

    #region Constructor
		public WaybillPackageTypeSyncHeader() : base() { }
		#endregion
	}

	#endregion
}
