/*
 * Contact entity header that adds a list of email addresses to the inherited Id, timestamp and
 * removal flag. Equality first compares the base fields and then the two lists through
 * EquatableUtils; the object override demands an exact runtime type match. Three pairs of == and
 * != operators settle reference identity and null themselves and hand the rest to Equals, and
 * GetHashCode extends the base hash with the list so it stays consistent with Equals.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Contact文件头的类。
    /// </summary>
    [Serializable]
    public class JalneLixContactHeader : DefaultEntityHeaderBase<Guid>, IEquatable<JalneLixContactHeader>
    {
        /// <summary>
        /// Nothing creates or copies this list: a new header has a null EmailAddresses, and the
        /// setter keeps the caller's list, so later edits to that list change this header's
        /// equality and hash.
        /// </summary>
        private IList<string> emailAddresses;

        /// <summary>
        /// 获取或设置EmailAddresses。
        /// </summary>
        public IList<string> EmailAddresses
        {
            get { return emailAddresses; }
            set { emailAddresses = value; }
        }

        #region IEquatable<JalneLixContactHeader>
        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="other">要与此实例进行比较的对象。</param>
        /// <returns>如果此实例等于指定的对象，则为true，否则为false。</returns>
        public bool Equals(JalneLixContactHeader other)
        {
            // Calls the base overload taking DefaultEntityHeaderBase<Guid>, which returns false
            // for null, so other is never null when its list is read below.
            if (!base.Equals(other))
            {
                return false;
            }
            // Reached only when Id, Timestamp and IsRemoved all match; the two list references,
            // either of which may be null, are passed straight to EquatableUtils.
            return EquatableUtils.EqualTo<string>(this.EmailAddresses, other.EmailAddresses);
        }
        #endregion 

        #region Object
        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="obj">要与此实例进行比较的object。</param>
        /// <returns>如果此实例等于指定的Object，则为true；否则，返回false。</returns>
        public override bool Equals(object obj)
        {
            // Casting this to object keeps this a reference test; otherwise the object-header ==
            // operator below would call back into Equals without end.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Exact type matching makes the cast below unable to fail and keeps derived instances
            // unequal to this one.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            JalneLixContactHeader other = (JalneLixContactHeader)obj;
            return this.Equals(other);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixContactHeader obj1, JalneLixContactHeader obj2)
        {
            // Reference comparison through object casts handles same-instance and both-null cases
            // without recursing into this operator.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // With obj2 statically typed as the header, the typed Equals is chosen, so no runtime
            // type check takes place here.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixContactHeader obj1, JalneLixContactHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixContactHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // obj2 is typed object, so the Equals(object) override runs and rejects any object
            // whose runtime type differs.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixContactHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(object obj1, JalneLixContactHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Arguments are reversed so the header's Equals decides; the untyped operand's own
            // Equals is never used.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(object obj1, JalneLixContactHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取散列值。
        /// </summary>
        /// <returns>散列值。</returns>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();

            // The base hash is the seed, so the result depends on the base fields and the list
            // together.
            result = EquatableUtils.GetObjectHashCode<string>(this.EmailAddresses, result);

            return result;
        }
        #endregion
    }
}
