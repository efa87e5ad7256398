/*
 * Extends a task template with an OriginalId and an AccessOperation value, inheriting every
 * template member and its Field and DataMember mappings. The typed Equals first runs the full
 * TaskTemplate comparison and then checks the two added members. The hash extends the template
 * hash with the same two members. Its own operators apply when operands are declared as
 * TaskTemplateHistory. The Equals(object) override makes a history equal only to another history.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务模板历史
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskTemplateHistory : TaskTemplate, IHistoryBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskTemplateHistory()
        {
            // The TaskTemplate constructor has already run by this point, calling InitialMembers
            // and creating the three empty lists. This line calls InitialMembers a second time.
            base.InitialMembers();
        }

        #endregion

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

        #region IEquatable<TaskTemplateHistory>接口

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="other">另外的对象</param>
        /// <returns>判断结果</returns>
        public bool Equals(TaskTemplateHistory other)
        {
            // A TaskTemplateHistory argument best fits TaskTemplate's typed Equals, so this
            // resolves to it. Every ObjectBase and template member is therefore compared before
            // the two history members.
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

            // Exact type check: here a TaskTemplateHistory can only equal another
            // TaskTemplateHistory, never a plain TaskTemplate.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            TaskTemplateHistory entity = (TaskTemplateHistory)obj;
            return this.Equals(entity);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplateHistory obj1, TaskTemplateHistory obj2)
        {
            // ReferenceEquals avoids re-entering this operator; two nulls count as equal.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // This binds to the typed Equals(TaskTemplateHistory), which adds OriginalId and
            // Operation to the template comparison.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateHistory obj1, TaskTemplateHistory obj2)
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
        public static bool operator ==(TaskTemplateHistory obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // obj2 is typed object, so the virtual Equals(object) above runs with its exact-type
            // check.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(object obj1, TaskTemplateHistory obj2)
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
        public static bool operator !=(object obj1, TaskTemplateHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取对象的HashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // Continues from the TaskTemplate hash, which already covers every template member,
            // using the same multiply-by-397-then-XOR step. For example, a template hash of 1 and
            // an OriginalId hash of 2 give 399, which is then multiplied by 397 and XORed with the
            // Operation hash.
            return (base.GetHashCode() * 397 ^
                this.OriginalId.GetHashCode()) * 397 ^
                this.Operation.GetHashCode();
        }

        #endregion
    }
}
