/*
 * Email entity header that adds no fields of its own, so equality and hashing are the inherited
 * Id, timestamp and removal flag. What it adds is stricter typing: the object override requires
 * the exact same runtime type, and three pairs of == and != operators handle identity and null
 * before calling Equals. Two email headers with the same three base values compare equal and share
 * a hash code.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Email文件头的类。
    /// </summary>
    [Serializable]
    public class JalneLixEmailHeader : DefaultEntityHeaderBase<Guid>, IEquatable<JalneLixEmailHeader>
    {
        #region IEquatable<JalneLixEmailHeader>
        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="other">要与此实例进行比较的对象。</param>
        /// <returns>如果此实例等于指定的对象，则为true，否则为false。</returns>
        public bool Equals(JalneLixEmailHeader other)
        {
            // The base overload returns false for null and compares Id, Timestamp and IsRemoved;
            // with no extra fields, its result is the whole answer.
            if (!base.Equals(other))
            {
                return false;
            }
            return true;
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
            // The cast keeps this a reference comparison; the object-header == operator below
            // would otherwise call straight back into Equals.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Because this class adds no fields, this runtime type check is the only thing
            // separating its Equals(object) from the base one.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            JalneLixEmailHeader other = (JalneLixEmailHeader)obj;
            return this.Equals(other);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixEmailHeader obj1, JalneLixEmailHeader obj2)
        {
            // Both operands are cast to object so identity and double null are decided by
            // reference, not by re-entering this operator.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // obj2 is statically typed as the header, so the typed Equals runs and no runtime type
            // check is made.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixEmailHeader obj1, JalneLixEmailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixEmailHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // Here obj2 is typed object, so the Equals(object) override runs and compares unequal
            // any object whose runtime type differs.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixEmailHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(object obj1, JalneLixEmailHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // The operands are swapped so the header's own Equals makes the decision.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(object obj1, JalneLixEmailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取散列值。
        /// </summary>
        /// <returns>散列值。</returns>
        public override int GetHashCode()
        {
            // No fields are added, so the base hash is returned unchanged, matching the base-only
            // equality above.
            int result = base.GetHashCode();

            return result;
        }
        #endregion
    }
}
