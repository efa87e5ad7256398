/*
 * Calendar entity header that adds a UId string to the inherited Id, timestamp and removal flag.
 * Equality checks the base fields first and then UId; the object override accepts only an object
 * of exactly the same runtime type. Three pairs of == and != operators cover header-header,
 * header-object and object-header comparisons, each settling identity and null before calling
 * Equals, and GetHashCode seeds from the base hash and folds in UId so it agrees with Equals.
 */
using System;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Calendar文件头的类。
    /// </summary>
    [Serializable]
    public class JalneLixCalendarHeader : DefaultEntityHeaderBase<Guid>, IEquatable<JalneLixCalendarHeader>
    {
        private string uid;

        /// <summary>
        /// 获取或设置UId。
        /// </summary>
        public string UId
        {
            get { return uid; }
            set { uid = value; }
        }

        #region IEquatable<JalneLixCalendarHeader>
        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="other">要与此实例进行比较的对象。</param>
        /// <returns>如果此实例等于指定的对象，则为true，否则为false。</returns>
        public bool Equals(JalneLixCalendarHeader other)
        {
            // Resolves to the base overload that takes DefaultEntityHeaderBase<Guid>, which
            // returns false for a null other, so the UId access below never runs on null.
            if (!base.Equals(other))
            {
                return false;
            }
            return EquatableUtils.EqualTo<string>(this.UId, other.UId);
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
            // The cast makes this a reference comparison; without it the object-header == operator
            // below would be chosen and call back into Equals, recursing without end.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Requiring the exact runtime type means a derived instance never equals this one
            // here, and it keeps the cast below from failing.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            JalneLixCalendarHeader other = (JalneLixCalendarHeader)obj;
            return this.Equals(other);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixCalendarHeader obj1, JalneLixCalendarHeader obj2)
        {
            // Casting both operands to object forces a reference comparison, so the same instance
            // or two nulls compare equal without entering Equals or this operator again.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // obj2 is statically typed as the header, so this calls the typed Equals, which skips
            // the runtime type check and compares fields only.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixCalendarHeader obj1, JalneLixCalendarHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(JalneLixCalendarHeader obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // obj2 is typed object, so this calls the Equals(object) override and its exact type
            // check; an object of any other type compares unequal.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(JalneLixCalendarHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// 判断相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator ==(object obj1, JalneLixCalendarHeader obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // The operands are swapped so the header's own Equals does the work; the plain object
            // is never asked to compare itself.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 判断不相等。
        /// </summary>
        /// <param name="obj1">对象1。</param>
        /// <param name="obj2">对象2。</param>
        /// <returns>结果。</returns>
        public static bool operator !=(object obj1, JalneLixCalendarHeader obj2)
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

            result = EquatableUtils.GetObjectHashCode<string>(this.UId, result);

            return result;
        }
        #endregion
    }
}
