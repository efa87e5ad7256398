/*
 * Adds history tracking to JalneLixWordPressCompanyToProject by attaching an OriginalId Guid and
 * an AccessOperation, and marks the type as IHistoryBase. The typed Equals compares the inherited
 * part through base.Equals and then these two fields; Equals(object) narrows to the exact runtime
 * type before calling it. The operators reduce to those methods after reference and null checks,
 * and GetHashCode folds both fields into the base hash with multiplier 397.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [DataContract]
    [Serializable]
    public class JalneLixWordPressCompanyToProjectHistory : JalneLixWordPressCompanyToProject, IHistoryBase
    {
        #region Properties
        private Guid m_originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return m_originalId; }
            set { m_originalId = value; }
        }

        private AccessOperation m_operation;
    [DataMember]
    public AccessOperation Operation
    {
    get { return m_operation; }
    set { m_operation = value; }
    }
    #endregion

    #region Equality

    /// <summary>
    /// Only picked when the argument is statically typed as this history class; otherwise overload
    /// resolution picks an inherited or object overload, which does not reach OriginalId or
    /// Operation through this method.
    /// </summary>
    public bool Equals(JalneLixWordPressCompanyToProjectHistory other)
    {
        if (!base.Equals(other))
        {
            return false;
        }
        return
            OriginalId == other.OriginalId
            &&
            Operation == other.Operation;
    }

    public override bool Equals(object obj)
    {
    if (ReferenceEquals(obj, this))
    {
        return true;
    }
    if (obj is null)
    {
        return false;
    }
    // Exact type equality keeps a plain JalneLixWordPressCompanyToProject from matching a history
    // record that shares its fields.
    if ((obj.GetType() != this.GetType()))
    {
        return false;
    }
    var other = ((JalneLixWordPressCompanyToProjectHistory)(obj));
    return Equals(other);
    }

    public static bool operator ==(JalneLixWordPressCompanyToProjectHistory obj1, JalneLixWordPressCompanyToProjectHistory obj2)
    {
    if ((ReferenceEquals(obj1, obj2)))
    {
        return true;
    }
    // Casting to object and using is null bypasses the user-defined == operators, so the null test
    // cannot call back into this method.
    if ((((object)obj1 is null)
        || ((object)obj2 is null)))
    {
        return false;
    }
    return obj1.Equals(obj2);
}

        public static bool operator !=(JalneLixWordPressCompanyToProjectHistory obj1, JalneLixWordPressCompanyToProjectHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(JalneLixWordPressCompanyToProjectHistory obj1, object obj2)
        {
            if ((ReferenceEquals(obj1, obj2)))
            {
                return true;
            }
            if ((((object)obj1 is null)
                || (obj2 is null)))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressCompanyToProjectHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressCompanyToProjectHistory obj2)
        {
            if ((ReferenceEquals(obj1, obj2)))
            {
                return true;
            }
            if (((obj1 is null)
                || ((object)obj2 is null)))
            {
                return false;
            }
            // The operands are swapped so the history instance's Equals(object) override runs.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressCompanyToProjectHistory obj2)
        {
            return !(obj1 == obj2);
        }

    public override int GetHashCode()
    {
        unchecked
        {
            // Uses the public properties, which read the same fields Equals compares; unchecked
            // lets the 397 multiplications wrap.
            return ((base.GetHashCode() * 397) ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
    #endregion

    }
}
