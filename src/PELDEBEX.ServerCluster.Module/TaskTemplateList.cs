/*
 * Describes a named, ordered group of task templates: a Name, an OrderIndex, the Ids of the
 * templates it refers to, and optionally the template objects themselves. The Id list is persisted
 * through a private string property that converts it to and from JSON under the Field name
 * TaskTemplateIds. TaskTemplates carries only DataMember. Equality and hashing cover the
 * ObjectBase members, then Name, OrderIndex and both lists, in the same order. Every operator ends
 * in that comparison.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务模板列表
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskTemplateList", false)]
    public class TaskTemplateList : ObjectBase, IOrderIndex, IName, IEquatable<TaskTemplateList>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskTemplateList()
        {
            // InitialMembers runs before the lists are created. Both lists start empty so Ids and
            // templates can be added at once.
            base.InitialMembers();
            TaskTemplateIds = new List<Guid>();
            TaskTemplates = new List<TaskTemplate>();
        }


        #region 成员属性

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        [DataMember]
        [Field("OrderIndex")]
        public int OrderIndex { get; set; }


        /// <summary>
        /// 关联的任务模板Ids
        /// </summary>
        [DataMember]
        public IList<Guid> TaskTemplateIds { get; set; }

        /// <summary>
        /// 关联的任务模板Ids字符
        /// </summary>
        [Field("TaskTemplateIds")]
        private string TaskTemplateIdsJsonString
        {
            // Each read serializes the current TaskTemplateIds, so the string is derived on demand
            // and never stored separately.
            get
            {
                return JsonUtils.ToJson(this.TaskTemplateIds);
            }
            set
            {
                // Each write replaces the whole Id list with the deserialized result, dropping
                // whatever the list held before.
                this.TaskTemplateIds = JsonUtils.FromJson<IList<Guid>>(value);
            }
        }


        /// <summary>
        /// 任务模板列表
        /// <para>只用于序列化传输，不会持久化保存</para>
        /// </summary>
        [DataMember]
        public IList<TaskTemplate> TaskTemplates { get; set; }

        #endregion

        #region IEquatable<TaskTemplateList>接口

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="other">另外的对象</param>
        /// <returns>判断结果</returns>
        public bool Equals(TaskTemplateList other)
        {
            // ObjectBase members are compared first, then name, order, the Id list and finally the
            // template objects, returning false at the first difference.
            if (!base.Equals(other))
                return false;

            // Names compare by string value: two nulls match, but null and empty text do not.
            if (this.Name != other.Name)
                return false;
            if (this.OrderIndex != other.OrderIndex)
                return false;
            // The Id list compares through EquatableUtils.IsListEqual.
            if (!EquatableUtils.IsListEqual(this.TaskTemplateIds, other.TaskTemplateIds))
                return false;
            // TaskTemplates also takes part in equality, so two lists holding the same Ids can
            // still differ if their loaded templates differ.
            if (!EquatableUtils.IsListEqual(this.TaskTemplates, other.TaskTemplates))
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

            // Exact runtime type must match, so a TaskTemplateList never equals a
            // TaskTemplateListHistory through this override.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // The cast cannot fail after the type check.
            TaskTemplateList entity = (TaskTemplateList)obj;
            return this.Equals(entity);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplateList obj1, TaskTemplateList obj2)
        {
            // ReferenceEquals keeps the check from calling this operator again; two nulls are
            // equal.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If exactly one side is null the result is false, and Equals is never called on null.
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Both operands are typed TaskTemplateList, so this binds to the non-virtual typed
            // Equals.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateList obj1, TaskTemplateList obj2)
        {
            // Negation of ==, so the two operators agree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplateList obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // obj2 is typed object here, so the virtual Equals(object) runs with its exact-type
            // check.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplateList obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(object obj1, TaskTemplateList obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals is called on obj2, the operand known to be a TaskTemplateList, so its runtime
            // override decides.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(object obj1, TaskTemplateList obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取对象的HashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // Uses the same fold as the other types over five parts: the base hash, Name,
            // OrderIndex, the Id list and the template list. For example, a base hash of 1 and a
            // Name hash of 2 give 1 * 397 ^ 2 = 399 before OrderIndex is folded in. Overflow wraps
            // in the default unchecked context.
            return (((base.GetHashCode() * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Name)) * 397 ^
                   this.OrderIndex.GetHashCode()) * 397 ^
                   EquatableUtils.GetListHashCode(this.TaskTemplateIds)) * 397 ^
                   EquatableUtils.GetListHashCode(this.TaskTemplates);
        }

        #endregion
    }
}
