/*
 * Extends GuidIdSyncHeader with a Name, a data member without a Field attribute. Equality first
 * applies the comparison GuidIdSyncHeader provides and then compares Name. Equals(object) insists
 * on the exact runtime type, the operator pairs lead back to the same comparison, and GetHashCode
 * hashes the base value and Name.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Object;
    using Utils.Common;

    [Serializable]
    [DataContract]
    public class OpportunityTypeSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string Name { get; set; }

        #region IEquatable<OpportunityTypeSyncHeader> Members

        /// <summary>
        ///     判断对象是否与另一个对象相等
        /// </summary>
        /// <returns>如果当前对象与 <paramref name="other" /> 参数表示的对象相同，则为 true</returns>
        /// <param name="other">要比较的另一个对象</param>
        public bool Equals( OpportunityTypeSyncHeader other )
        {
            // Calls the Equals that GuidIdSyncHeader offers for this argument; Name is checked
            // only once that passes.
            if ( !base.Equals( other ) )
            {
                return false;
            }
            // Ordinal, case-sensitive string comparison; two null names count as equal.
            return Name == other.Name;
        }

        #endregion

        #region Equals Methods

        /// <summary>
        ///     判断指定对象是否与当前对象相等
        /// </summary>
        /// <returns>如果当前对象与参数指定对象相同，则为True，否则为False</returns>
        /// <param name="obj">要比较对象以判断是否相等</param>
        public override bool Equals( object obj )
        {
            // Same instance is equal.
            if ( ReferenceEquals( obj, this ) )
            {
                return true;
            }
            // obj is typed object, so this is a plain reference test against null.
            if ( obj == null )
            {
                return false;
            }
            // Exact type match, so an instance of GuidIdSyncHeader or of another subclass is never
            // equal here, and the cast below cannot fail.
            if ( obj.GetType() != GetType() )
            {
                return false;
            }
            var other = (OpportunityTypeSyncHeader)obj;
            // Binds to Equals(OpportunityTypeSyncHeader).
            return Equals( other );
        }

        /// <summary>
        ///     判断两个机会类型同步头部对象是否相等
        /// </summary>
        /// <param name="obj1">第一个机会类型同步头部对象</param>
        /// <param name="obj2">另一个机会类型同步头部对象</param>
        /// <returns>如果指定的两个机会类型同步头部对象相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTypeSyncHeader obj1, OpportunityTypeSyncHeader obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            // If either side is null the other is not, so they are unequal without calling Equals
            // on null.
            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Both operands are typed as this class, so Equals(OpportunityTypeSyncHeader) is
            // chosen and the runtime type check is skipped.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断两个机会类型同步头部对象是否不相等
        /// </summary>
        /// <param name="obj1">第一个机会类型同步头部对象</param>
        /// <param name="obj2">另一个机会类型同步头部对象</param>
        /// <returns>如果两个机会类型同步头部对象不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTypeSyncHeader obj1, OpportunityTypeSyncHeader obj2 )
        {
            // Negation of ==, so the two operators always agree.
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断机会类型同步头部对象与指定对象是否相等
        /// </summary>
        /// <param name="obj1">一个机会类型同步头部对象</param>
        /// <param name="obj2">与机会类型同步头部对象进行比较的对象</param>
        /// <returns>如果指定的机会类型同步头部对象与对象相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTypeSyncHeader obj1, object obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // obj2 is typed object, so Equals(object) and its exact type check decide.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断机会类型同步头部对象与指定对象是否不相等
        /// </summary>
        /// <param name="obj1">一个机会类型同步头部对象</param>
        /// <param name="obj2">与机会类型同步头部对象进行比较的对象</param>
        /// <returns>如果指定的机会类型同步头部对象与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTypeSyncHeader obj1, object obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型同步头部对象是否相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型同步头部对象进行比较的对象</param>
        /// <returns>如果指定的机会类型同步头部对象与对象相等，则为True，否则为False</returns>
        public static bool operator ==( object obj1, OpportunityTypeSyncHeader obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Runs the comparison from obj2, the operand known to be of this class.
            return obj2.Equals( obj1 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型同步头部对象是否不相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型同步头部对象进行比较的对象</param>
        /// <returns>如果指定的机会类型同步头部对象与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( object obj1, OpportunityTypeSyncHeader obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     用作特定类型的哈希函数
        /// </summary>
        /// <returns>当前对象的哈希代码/returns>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            // One 397-multiply-and-XOR step on top of the base hash: for a base hash of 1, the
            // result is 397 XOR the hash GetObjectHashCode returns for Name.
            return ( result * 397 ) ^ Name.GetObjectHashCode();
        }

        #endregion
    }
}
