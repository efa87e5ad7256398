/*
 * Wraps an IdentityServer4 PersistedGrant in a serializable ObjectBase-derived object and gives it
 * value equality. Equals first requires the base class to agree, then compares seven grant fields
 * (Key, Type, SubjectId, ClientId, CreationTime, Expiration and Data). GetHashCode folds the same
 * fields into the base hash. The ==/!= overloads settle reference identity and nulls themselves
 * and hand everything else to Equals, including mixed operands typed as Object.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using IdentityServer4.Models;

namespace PELDEBEX.ServerCluster.Core
{
    using Object = System.Object;

    /// <summary>
    /// 授权码对象
    /// </summary>
    [Serializable, DataContract]
    public class JalneLixPersistedGrant : ObjectBase, IEquatable<JalneLixPersistedGrant>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public JalneLixPersistedGrant()
        {
            // Creating the grant here means a new instance has a non-null PersistedGrant, which
            // Equals and GetHashCode dereference without checking.
            PersistedGrant = new PersistedGrant();
        }

        private PersistedGrant _persistedGrant;
        /// <summary>
        /// 授权码
        /// </summary>
        [DataMember]
        public PersistedGrant PersistedGrant
        {
            get { return _persistedGrant; }
            set { _persistedGrant = value; }
        }

        /// <summary>
        ///  实现equals方法
        /// </summary>
        public bool Equals(JalneLixPersistedGrant other)
        {
            // The base class's equality gates the field comparison, so two wrappers with identical
            // grants still differ if the base disagrees.
            if (!base.Equals(other))
                return false;

            // Each field goes through the EqualTo helper, and && stops at the first mismatch.
            return this.PersistedGrant.Key.EqualTo(other.PersistedGrant.Key) &&
                   this.PersistedGrant.Type.EqualTo(other.PersistedGrant.Type) &&
                   this.PersistedGrant.SubjectId.EqualTo(other.PersistedGrant.SubjectId) &&
                   this.PersistedGrant.ClientId.EqualTo(other.PersistedGrant.ClientId) &&
                   this.PersistedGrant.CreationTime.EqualTo(other.PersistedGrant.CreationTime) &&
                   this.PersistedGrant.Expiration.EqualTo(other.PersistedGrant.Expiration) &&
                   this.PersistedGrant.Data.EqualTo(other.PersistedGrant.Data);
        }

        /// <summary>
        ///  重写GetHashCode方法
        /// </summary> 
        public override int GetHashCode()
        {
            // Seeds from the base hash and chains the same seven fields in the same order as
            // Equals, so objects that compare equal also hash alike.
            int hash = base.GetHashCode();
            hash = this.PersistedGrant.Key.GetObjectHashCode(hash);
            hash = this.PersistedGrant.Type.GetObjectHashCode(hash);
            hash = this.PersistedGrant.SubjectId.GetObjectHashCode(hash);
            hash = this.PersistedGrant.ClientId.GetObjectHashCode(hash);
            hash = this.PersistedGrant.CreationTime.GetObjectHashCode(hash);
            hash = this.PersistedGrant.Expiration.GetObjectHashCode(hash);
            hash = this.PersistedGrant.Data.GetObjectHashCode(hash);

            return hash;
        }

        /// <summary>
        ///  重写equals方法
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Requires the exact runtime type, so an instance of a derived class never equals a
            // plain JalneLixPersistedGrant.
            if (this.GetType() != obj.GetType())
                return false;

            // The runtime types already matched above, so this cast cannot throw.
            JalneLixPersistedGrant tObj = (JalneLixPersistedGrant)obj;

            // Binds to the typed Equals(JalneLixPersistedGrant) overload, which does the field
            // comparison.
            return Equals(tObj);
        }

        /// <summary>
        ///  重载==运算符
        /// </summary>
        public static bool operator == (JalneLixPersistedGrant obj1, JalneLixPersistedGrant obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // The casts to object make these reference null checks instead of recursive calls into
            // this operator.
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        ///  重载!=运算符
        /// </summary>
        public static bool operator != (JalneLixPersistedGrant obj1, JalneLixPersistedGrant obj2)
        {
            // Defined as the exact negation of ==, so the null and identity rules carry over.
            return !(obj1 == obj2);
        }

        /// <summary>
        ///  重载==运算符
        /// </summary>
        public static bool operator == (JalneLixPersistedGrant obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if ((object)obj1 == null || obj2 == null)
                return false;

            // With obj2 typed as object this calls Equals(object), so an operand of another
            // runtime type yields false rather than a cast error.
            return obj1.Equals(obj2);
        }

        /// <summary>
        ///  重载!=运算符
        /// </summary>
        public static bool operator != (JalneLixPersistedGrant obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        ///  重载==运算符
        /// </summary>
        public static bool operator == (Object obj1, JalneLixPersistedGrant obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 == null || (object)obj2 == null)
                return false;

            // The operands are swapped so the grant instance runs the type check and comparison
            // whichever side it is on.
            return obj2.Equals(obj1);
        }

        /// <summary>
        ///  重载!=运算符
        /// </summary>
        public static bool operator != (Object obj1, JalneLixPersistedGrant obj2)
        {
            // Mirrors the other != overloads by negating the matching == overload.
            return !(obj1 == obj2);
        }
    }
}
