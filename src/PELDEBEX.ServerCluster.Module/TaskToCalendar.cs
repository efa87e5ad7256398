/*
 * Links one task to one calendar by adding a TaskId and a CalendarId to the ObjectBase members,
 * both mapped to Fields of the same names. It has no constructor of its own and no collections.
 * Equality compares the ObjectBase members and then the two Guids by value. The hash folds the
 * same three parts in the same order, so the typed Equals, the object override and all three
 * operator pairs share one rule.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务关联的日历
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskToCalendar", false)]
    public class TaskToCalendar : ObjectBase, IEquatable<TaskToCalendar>
    {
        /// <summary>
        /// 关联的任务Id
        /// </summary>
        [DataMember]
        [Field("TaskId")]
        public Guid TaskId { get; set; }

        /// <summary>
        /// 关联的日历Id
        /// </summary>
        [DataMember]
        [Field("CalendarId")]
        public Guid CalendarId { get; set; }


        #region IEquatable<TaskToCalendar>接口

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="other">另外的对象</param>
        /// <returns>判断结果</returns>
        public bool Equals(TaskToCalendar other)
        {
            // ObjectBase members are compared first; the two Ids are only checked if those match.
            if (!base.Equals(other))
                return false;

            // Guids compare by value, so two separate link objects with the same task and calendar
            // Ids match here.
            if (this.TaskId != other.TaskId)
                return false;
            if (this.CalendarId != other.CalendarId)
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

            // Exact runtime type must match, so an instance of any derived type is never equal to
            // a TaskToCalendar through this override.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // The cast cannot fail after the type check.
            TaskToCalendar entity = (TaskToCalendar)obj;
            return this.Equals(entity);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskToCalendar obj1, TaskToCalendar obj2)
        {
            // ReferenceEquals keeps the check from calling this operator again; two nulls are
            // equal.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If exactly one side is null the result is false, so Equals never runs on null.
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Both operands are typed TaskToCalendar, so this binds to the typed Equals.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskToCalendar obj1, TaskToCalendar obj2)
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
        public static bool operator ==(TaskToCalendar obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // obj2 is typed object, so the virtual Equals(object) runs with its exact-type check.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskToCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(object obj1, TaskToCalendar obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals is called on obj2, the operand known to be a TaskToCalendar, so its runtime
            // override decides.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(object obj1, TaskToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取对象的HashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // For example, a base hash of 1 and a TaskId hash of 2 give 399. That value is
            // multiplied by 397 and XORed with the CalendarId hash. The TaskId term is multiplied
            // once more than the CalendarId term, so which Id sits in which member affects the
            // hash.
            return (base.GetHashCode() * 397 ^
                   this.TaskId.GetHashCode()) * 397 ^
                   this.CalendarId.GetHashCode();
        }

        #endregion
    }
}
