/*
 * Extends a task template list with an OriginalId and an AccessOperation value, inheriting the
 * name, order, Id list and template list. The typed Equals first runs the full TaskTemplateList
 * comparison and then checks the two added members. The hash extends the list hash with the same
 * two members. The Equals(object) override makes a history list equal only to another history
 * list. The history list's own operators apply when operands are declared as
 * TaskTemplateListHistory.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务模板列表历史
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskTemplateListHistory : TaskTemplateList, IHistoryBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskTemplateListHistory()
        {
            // The TaskTemplateList constructor has already called InitialMembers and created both
            // empty lists; this line calls InitialMembers again.
            base.InitialMembers();
        }

        #region IHistoryBase接口

        /// <summary>
        /// 原始对象Id
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// 对象操作状态
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #endregion

        #region IEquatable<TaskTemplateListHistory>接口

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="other">另外的对象</param>
        /// <returns>判断结果</returns>
        public bool Equals(TaskTemplateListHistory other)
        {
            // A TaskTemplateListHistory argument best fits TaskTemplateList's typed Equals, so
            // this resolves to it. Name, order and both lists are therefore checked before
            // OriginalId and Operation.
            if (!base.Equals(other))
                return false;

            // Guids compare by value.
            if (this.OriginalId != other.OriginalId)
                return false;
            if (this.Operation != other.Operation)
                return false;

            return true;
        }

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="obj">另外的对象</param>
        /// <returns>判断结果</returns>
        public override bool Equals(object obj)
        {
            // The same reference is equal without comparing members.
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Exact type check: here a history list can only equal another history list.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            TaskTemplateListHistory entity = (TaskTemplateListHistory)obj;
            return this.Equals(entity);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplateListHistory obj1, TaskTemplateListHistory obj2)
        {
            // ReferenceEquals avoids re-entering this operator; two nulls are equal.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // This binds to the typed Equals(TaskTemplateListHistory), so the two history members
            // are included.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateListHistory obj1, TaskTemplateListHistory obj2)
        {
            // Negation of ==, so both operators agree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplateListHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // obj2 is passed as object, so the virtual Equals(object) override runs with its
            // exact-type check.
            return obj1.Equals((object)obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateListHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(object obj1, TaskTemplateListHistory obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals(object) is called on the history operand, so the override in this class
            // decides.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(object obj1, TaskTemplateListHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取对象的HashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // Continues from the TaskTemplateList hash using the same multiply-by-397-then-XOR
            // step. For example, a list hash of 1 and an OriginalId hash of 2 give 399, which is
            // multiplied by 397 again before the Operation hash is XORed in.
            return (base.GetHashCode() * 397 ^
                this.OriginalId.GetHashCode()) * 397 ^
                this.Operation.GetHashCode();
        }

        #endregion
    }
}
