/*
 * A history entry for an opportunity type: the name, default flag and order inherited from
 * OpportunityType, plus the original record's id and the access operation. Equality runs the full
 * OpportunityType comparison and then compares OriginalId and Operation. The exact type check in
 * Equals(object) keeps a history entry and a plain type from ever comparing equal. The operator
 * pairs and GetHashCode follow the base's pattern, with the hash extended by the two added fields.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Object;

    [Serializable]
    [DataContract]
    public class OpportunityTypeHistory : OpportunityType, IHistoryBase
    {
        /// <summary>
        ///     原始对象编号
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        ///     历史记录操作类型
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #region IEquatable<OpportunityTypeHistory> Members

        /// <summary>
        ///     判断对象是否与另一个对象相等
        /// </summary>
        /// <returns>如果当前对象与 <paramref name="other" /> 参数表示的对象相同，则为 true</returns>
        /// <param name="other">要比较的另一个对象</param>
        public bool Equals( OpportunityTypeHistory other )
        {
            // base.Equals binds to OpportunityType.Equals(OpportunityType), since a history entry
            // converts to that type, so the ObjectBase, name, default and order checks run first.
            if ( !base.Equals( other ) )
            {
                return false;
            }
            // With the type data equal, entries that share OriginalId still differ when their
            // Operation differs.
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            // Uses a plain reference check so that no equality operator is re-entered.
            if ( ReferenceEquals( obj, this ) )
            {
                return true;
            }
            // Reference test against null; obj is typed object, so no overloaded operator applies.
            if ( obj == null )
            {
                return false;
            }
            // Exact type match. The base applies the same test, so Equals between an
            // OpportunityType and a history entry is false from either side.
            if ( obj.GetType() != GetType() )
            {
                return false;
            }
            var other = (OpportunityTypeHistory)obj;
            // Binds to Equals(OpportunityTypeHistory) above.
            return Equals( other );
        }

        /// <summary>
        ///     判断两个机会类型历史记录是否相等
        /// </summary>
        /// <param name="obj1">第一个机会类型历史记录</param>
        /// <param name="obj2">另一个机会类型历史记录</param>
        /// <returns>如果指定的两个机会类型历史记录相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTypeHistory obj1, OpportunityTypeHistory obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            // One null operand makes the pair unequal without calling Equals on it.
            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Picks Equals(OpportunityTypeHistory), the exact match for both operands.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断两个机会类型历史记录是否不相等
        /// </summary>
        /// <param name="obj1">第一个机会类型历史记录</param>
        /// <param name="obj2">另一个机会类型历史记录</param>
        /// <returns>如果两个机会类型历史记录不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTypeHistory obj1, OpportunityTypeHistory obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断机会类型历史记录与指定对象是否相等
        /// </summary>
        /// <param name="obj1">一个机会类型历史记录</param>
        /// <param name="obj2">与机会类型历史记录进行比较的对象</param>
        /// <returns>如果指定的机会类型历史记录与对象相等，则为True，否则为False</returns>
        public static bool operator ==( OpportunityTypeHistory obj1, object obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // obj2 is typed object, so Equals(object) and its type check decide.
            return obj1.Equals( obj2 );
        }

        /// <summary>
        ///     判断机会类型历史记录与指定对象是否不相等
        /// </summary>
        /// <param name="obj1">一个机会类型历史记录</param>
        /// <param name="obj2">与机会类型历史记录进行比较的对象</param>
        /// <returns>如果指定的机会类型历史记录与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( OpportunityTypeHistory obj1, object obj2 )
        {
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型历史记录是否相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型历史记录进行比较的对象</param>
        /// <returns>如果指定的机会类型历史记录与对象相等，则为True，否则为False</returns>
        public static bool operator ==( object obj1, OpportunityTypeHistory obj2 )
        {
            if ( ReferenceEquals( obj1, obj2 ) )
            {
                return true;
            }

            if ( ReferenceEquals( obj1, null ) || ReferenceEquals( obj2, null ) )
            {
                return false;
            }

            // Runs from obj2, the operand known to be a history entry.
            return obj2.Equals( obj1 );
        }

        /// <summary>
        ///     判断指定的对象与机会类型历史记录是否不相等
        /// </summary>
        /// <param name="obj1">一个对象</param>
        /// <param name="obj2">与机会类型历史记录进行比较的对象</param>
        /// <returns>如果指定的机会类型历史记录与对象不相等，则为True，否则为False</returns>
        public static bool operator !=( object obj1, OpportunityTypeHistory obj2 )
        {
            // Negation of ==, so the operators always agree.
            return !( obj1 == obj2 );
        }

        /// <summary>
        ///     用作特定类型的哈希函数
        /// </summary>
        /// <returns>当前对象的哈希代码/returns>
        public override int GetHashCode()
        {
            // For a base hash h, the result is ((h*397) XOR the OriginalId hash) * 397 XOR the
            // Operation hash, with overflow wrapping in the default unchecked context.
            int result = base.GetHashCode();
            result = ( result * 397 ) ^ OriginalId.GetHashCode();
            return ( result * 397 ) ^ Operation.GetHashCode();
        }

        #endregion
    }
}
