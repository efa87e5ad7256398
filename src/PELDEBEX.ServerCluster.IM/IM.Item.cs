/*
 * Defines the stored names for a record of per-service contact handles and the record class that
 * carries them. Constants holds one table name and one column name per property, and the Item and
 * Field attributes on IMAccount take their names from those strings. IMAccount keeps each value in
 * a private field reached only through its property, and defines value equality across all ten
 * properties. Equals(IMAccount), Equals(object), the three ==/!= pairs and GetHashCode must agree,
 * so a new property has to be added to both Equals(IMAccount) and GetHashCode.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
// ReSharper disable InconsistentNaming

namespace PELDEBEX.ServerCluster.IM {
    /// <summary>
    /// The attributes on IMAccount read their names from here, so editing a value changes the name
    /// they carry without touching any property name.
    /// </summary>
    public class Constants {
        public const string IMAccountTable = "IMAccount";
        public class IMAccount {
            public const string Facebook = "Facebook";
            public const string Twitter = "Twitter";
            public const string LinkedIn = "LinkedIn";
            public const string GooglePlus = "GooglePlus";
            public const string EntityType = "EntityType";
            public const string EntityId = "EntityId";
            public const string Msn = "Msn";
            public const string Icq = "Icq";
            public const string Yahoo = "Yahoo";
            public const string Skype = "Skype";
        }
    }

    [Serializable]
    [DataContract]
    [Item(Constants.IMAccountTable, true, new string[] { })]
    public class IMAccount : ObjectBase<IMAccount>, IEquatable<IMAccount> {
        // Each of the ten private fields backs one property below: j for EntityType, k for
        // EntityId, then l through t for the handles in property order. The field-targeted
        // DebuggerBrowsable hides them, so a debugger shows each value once, under its property.
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EntityType j;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid k;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string l;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string n;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string p;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string q;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string r;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string s;
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string t;
        // EntityType is the only Field attribute that also sets Type; the others pass only the
        // column name.
        [Field(Constants.IMAccount.EntityType, Type = typeof(EntityType))]
        [DataMember]
        public EntityType EntityType {
            get { return this.j; }
            set { this.j = value; }
        }
        [Field(Constants.IMAccount.EntityId)]
        [DataMember]
        public Guid EntityId {
            get { return this.k; }
            set { this.k = value; }
        }
        [Field(Constants.IMAccount.Msn)]
        [DataMember]
        public string Msn {
            get { return this.l; }
            set { this.l = value; }
        }
        [Field(Constants.IMAccount.Icq)]
        [DataMember]
        public string Icq {
            get { return this.m; }
            set { this.m = value; }
        }
        [Field(Constants.IMAccount.Yahoo)]
        [DataMember]
        public string Yahoo {
            get { return this.n; }
            set { this.n = value; }
        }
        [Field(Constants.IMAccount.Skype)]
        [DataMember]
        public string Skype {
            get { return this.p; }
            set { this.p = value; }
        }
        [Field(Constants.IMAccount.Facebook)]
        [DataMember]
        public string Facebook {
            get { return this.q; }
            set { this.q = value; }
        }
        [Field(Constants.IMAccount.Twitter)]
        [DataMember]
        public string Twitter {
            get { return this.r; }
            set { this.r = value; }
        }
        [Field(Constants.IMAccount.LinkedIn)]
        [DataMember]
        public string LinkedIn {
            get { return this.s; }
            set { this.s = value; }
        }
        [Field(Constants.IMAccount.GooglePlus)]
        [DataMember]
        public string GooglePlus {
            get { return this.t; }
            set { this.t = value; }
        }
        // The reference checks come first, so comparing an instance with itself skips the field
        // walk and a null argument returns false before other is dereferenced.
        public bool Equals(IMAccount other) {
            if (ReferenceEquals(other, this)) return true;
            if (ReferenceEquals(other, null)) return false;
            // String == is ordinal and treats two nulls as equal, but null and empty as different.
            // The static object.Equals on EntityType is true when both are null or the left
            // value's Equals accepts the right.
            return Equals(EntityType, other.EntityType) && EntityId.Equals(other.EntityId) && Msn == other.Msn && Icq == other.Icq && Yahoo == other.Yahoo && Skype == other.Skype && Facebook == other.Facebook && Twitter == other.Twitter && LinkedIn == other.LinkedIn && GooglePlus == other.GooglePlus;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // Exact runtime type check: an instance of a class derived from IMAccount never equals
            // a plain IMAccount here, even with identical properties, which keeps Equals
            // symmetric.
            if (obj.GetType() != GetType()) return false;
            var o = (IMAccount)obj;
            return Equals(o);
        }

        // For two IMAccount operands the compiler prefers this overload to the object ones as the
        // better match. A both-null pair is caught by reference equality, and a single null
        // returns false before Equals would dereference it.
        public static bool operator ==(IMAccount obj1, IMAccount obj2) {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(IMAccount obj1, IMAccount obj2) {
            return !(obj1 == obj2);
        }

        // obj2 is typed object, so obj1.Equals(obj2) binds to Equals(object) and the exact type
        // check applies; comparing an IMAccount with a string returns false.
        public static bool operator ==(IMAccount obj1, object obj2) {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(IMAccount obj1, object obj2) {
            return !(obj1 == obj2);
        }

        // Calls Equals on obj2, the side known to be IMAccount, so the left object's own Equals is
        // never consulted, whatever its type.
        public static bool operator ==(object obj1, IMAccount obj2) {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, IMAccount obj2) {
            return !(obj1 == obj2);
        }
        
        // Mixes the same fields Equals compares, starting from zero. Unchecked lets the
        // multiply wrap on overflow instead of throwing. For example, 397 * 10,000,000 exceeds
        // int.MaxValue and simply wraps. Multiplying by 397 before each XOR makes field order
        // matter, so swapping two handles changes the hash.
        public override int GetHashCode() {
            unchecked {
                var o = 0;
                // Since o starts at 0, this first step leaves o equal to EntityType's hash; the
                // multiply only affects later fields.
                o = (o * 397) ^ EntityType.GetHashCode();
                o = (o * 397) ^ EntityId.GetHashCode();
                // Every property is settable, so setting any of them changes this hash. An
                // instance changed while it is a dictionary key or set member is no longer found
                // in its old bucket.
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Msn);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Icq);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Yahoo);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Skype);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Facebook);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.Twitter);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.LinkedIn);
                o = (o * 397) ^ EquatableUtils.GetObjectHashCode(this.GooglePlus);
                return o;
            }
        }
    }
}
