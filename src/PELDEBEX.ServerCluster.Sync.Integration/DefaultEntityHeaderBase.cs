/*
 * Base header for stored entities, holding an Id, a timestamp and a removal flag as settable
 * properties, with value equality over all three. The typed Equals compares the fields in order
 * through EquatableUtils, the object override reaches it through an as-cast, and GetHashCode folds
 * the same three fields so equal headers hash alike. Derived headers reuse these members and add
 * their own fields.
 */
using System;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 提供Flo Entity文件头的默认实现。
    /// </summary>
    /// <typeparam name="TId">指定Id的类型。</typeparam>
    [Serializable]
    public class DefaultEntityHeaderBase<TId> : IEntityHeaderBase<TId>
    {
        private TId id;

        private DateTime timestamp;

        private bool isRemoved;

        /// <summary>
        /// 获取或设置Id。
        /// </summary>
        public TId Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 获取或设置Timestamp。
        /// </summary>
        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// 获取或设置IsRemoved。
        /// <para> true为删除；false为非删除。</para>
        /// </summary>
        public bool IsRemoved
        {
            get { return isRemoved; }
            set { isRemoved = value; }
        }

        #region IEquatable<DefaultEntityHeaderBase<TId>>

        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="other">要与此实例进行比较的对象。</param>
        /// <returns>如果此实例等于指定的对象，则为 <c>true</c>，否则为 <c>false</c>。</returns>
        public bool Equals(DefaultEntityHeaderBase<TId> other)
        {
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }

            // No equality operator is declared on this class, so this is a plain reference null
            // test; derived Equals methods rely on it returning false before they touch other.
            if (other == null)
            {
                return false;
            }

            return EquatableUtils.EqualTo<TId>(this.Id, other.Id) &&
                   EquatableUtils.EqualTo<DateTime>(this.Timestamp, other.Timestamp) &&
                   EquatableUtils.EqualTo<bool>(this.IsRemoved, other.IsRemoved);
        }
        #endregion

        #region object
        /// <summary>
        /// 确定此实例是否与指定的对象相等。
        /// </summary>
        /// <param name="obj">要与此实例进行比较的对象。</param>
        /// <returns>如果此实例等于指定的对象，则为 <c>true</c>，否则为 <c>false</c>。</returns>
        public override bool Equals(object obj)
        {
            // The as-cast accepts derived types too, so at this level a derived instance can equal
            // a base instance whose three fields match; derived classes override this with an
            // exact type check.
            return Equals(obj as DefaultEntityHeaderBase<TId>);
        }

        /// <summary>
        /// 获取此实例的哈希代码。
        /// </summary>
        /// <returns>此实例的32位有符号整数哈希代码。</returns>
        public override int GetHashCode()
        {
            // Each call takes the previous result as its seed, so every field affects the hash;
            // changing a field while the header sits in a hash-based collection changes its hash.
            int result = EquatableUtils.GetObjectHashCode<TId>(this.Id);
            result = EquatableUtils.GetObjectHashCode<DateTime>(this.Timestamp, result);
            result = EquatableUtils.GetObjectHashCode<bool>(this.IsRemoved, result);

            return result;
        }
        #endregion
    }
}
