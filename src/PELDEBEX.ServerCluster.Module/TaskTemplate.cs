/*
 * Holds a reusable task template: subject, description, start and end dates (each with a date
 * type, a day offset and a fixed date), progress, status, priority, type, lists of assignees,
 * attachments and related entities, and popup and email reminder settings. Simple values carry
 * Field names directly. The date-type, status, priority, type, list and reminder properties carry
 * only DataMember, and Field-tagged private string members are named after them. Every equality
 * path here ends in the typed Equals, including the object override, all three operator pairs and
 * TaskTemplateHistory. GetHashCode folds in the same members in the same order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务模板
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("TaskTemplate", false)]
    public class TaskTemplate : ObjectBase, IEquatable<TaskTemplate>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskTemplate()
        {
            // ObjectBase.InitialMembers runs first. The three collections are set afterwards to
            // new empty lists, so a new template has lists ready to add to.
            base.InitialMembers();
            Assignees = new List<TaskAssignee>();
            Attachments = new List<TaskAttachment>();
            RelatedEntities = new List<EntityView>();
        }


        #region 成员属性
        /// <summary>
        /// 标题
        /// </summary>
        [DataMember]
        [Field("Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 内容描述
        /// </summary>
        [DataMember]
        [Field("Description")]
        public string Description { get; set; }


        /// <summary>
        /// 开始时间类型
        /// </summary>
        [DataMember]
        public TaskTemplateDateType StartDateType { get; set; }

        /// <summary>
        /// 开始时间n天后
        /// </summary>
        [DataMember]
        [Field("StartDateDaysAfter")]
        public int StartDateDaysAfter { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        [Field("StartDate")]
        public DateTime? StartDate { get; set; }


        /// <summary>
        /// 结束时间类型
        /// </summary>
        [DataMember]
        public TaskTemplateDateType EndDateType { get; set; }

        /// <summary>
        /// 结束时间n天后
        /// </summary>
        [DataMember]
        [Field("EndDateDaysAfter")]
        public int EndDateDaysAfter { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember]
        [Field("EndDate")]
        public DateTime? EndDate { get; set; }


        /// <summary>
        /// 完成度
        /// </summary>
        [DataMember]
        [Field("PercentComplete")]
        public decimal PercentComplete { get; set; }

        /// <summary>
        /// 当前状态
        /// </summary>
        [DataMember]
        public TaskStatus Status { get; set; }

        /// <summary>
        /// 优先级
        /// </summary>
        [DataMember]
        public TaskPriority Priority { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        [DataMember]
        public TaskType Type { get; set; }


        /// <summary>
        /// 负责人们
        /// </summary>
        [DataMember]
        public IList<TaskAssignee> Assignees { get; set; }

        /// <summary>
        /// 附件
        /// </summary>
        [DataMember]
        public IList<TaskAttachment> Attachments { get; set; }

        /// <summary>
        /// 关联实体们
        /// </summary>
        [DataMember]
        public IList<EntityView> RelatedEntities { get; set; }


        /// <summary>
        /// 桌面提醒设置
        /// </summary>
        [DataMember]
        public TaskReminder PopupReminder { get; set; }

        /// <summary>
        /// 邮件提醒设置
        /// </summary>
        [DataMember]
        public TaskReminder EmailReminder { get; set; }



        /// <summary>
        /// 开始日期字符
        /// </summary>
        [Field("StartDateType")]
        private string m_startDateType;

        /// <summary>
        /// 结束日期字符
        /// </summary>
        [Field("EndDateType")]
        private string m_endDateType;

        /// <summary>
        /// 状态字符
        /// </summary>
        [Field("Status")]
        private string m_status;

        /// <summary>
        /// 优先级字符
        /// </summary>
        [Field("Priority")]
        private string m_priority;

        /// <summary>
        /// 类型字符
        /// </summary>
        [Field("Type")]
        private string m_type;

        /// <summary>
        /// 负责人们字符
        /// </summary>
        [Field("Assignees")]
        private string m_assignees;

        /// <summary>
        /// 附件字符
        /// </summary>
        [Field("Attachments")]
        private string m_attachments;

        /// <summary>
        /// 关联实体们字符
        /// </summary>
        [Field("RelatedEntities")]
        private string m_relatedEntites;

        /// <summary>
        /// 桌面提醒设置字符
        /// </summary>
        [Field("PopupReminder")]
        private string m_popupReminder;

        /// <summary>
        /// 邮件提醒设置字符
        /// </summary>
        [Field("EmailReminder")]
        private string m_emailReminder;

        #endregion

        #region IEquatable<TaskTemplate>接口

        /// <summary>
        /// 判断是否当前对象与另外对象相同
        /// </summary>
        /// <param name="other">另外的对象</param>
        /// <returns>判断结果</returns>
        public bool Equals(TaskTemplate other)
        {
            // The members held by ObjectBase are compared first. Each later check returns false at
            // the first difference, so the remaining members are not looked at.
            if (!base.Equals(other))
                return false;

            // Strings compare by value with the string operator: two nulls match, but null and
            // empty text do not.
            if (this.Subject != other.Subject)
                return false;
            if (this.Description != other.Description)
                return false;
            // Start and end dates are each described by three members: the date type, the day
            // offset and the fixed date. All six are compared independently.
            if (this.StartDateType != other.StartDateType)
                return false;
            if (this.StartDateDaysAfter != other.StartDateDaysAfter)
                return false;
            // StartDate is nullable. The lifted comparison treats two unset dates as equal and an
            // unset date as unequal to any set date. The same holds for EndDate below.
            if (this.StartDate != other.StartDate)
                return false;
            if (this.EndDateType != other.EndDateType)
                return false;
            if (this.EndDateDaysAfter != other.EndDateDaysAfter)
                return false;
            if (this.EndDate != other.EndDate)
                return false;
            // Decimal equality is numeric, so a stored 0.5 and 0.50 count as the same progress.
            if (this.PercentComplete != other.PercentComplete)
                return false;
            if (this.Status != other.Status)
                return false;
            if (this.Priority != other.Priority)
                return false;
            if (this.Type != other.Type)
                return false;
            // The three lists go through EquatableUtils.IsListEqual only after every scalar member
            // has matched, so a scalar difference returns before any list comparison runs.
            if (!EquatableUtils.IsListEqual(this.Assignees, other.Assignees))
                return false;
            if (!EquatableUtils.IsListEqual(this.Attachments, other.Attachments))
                return false;
            if (!EquatableUtils.IsListEqual(this.RelatedEntities, other.RelatedEntities))
                return false;
            // Reminders use the != operator as TaskReminder defines it. For a class that does not
            // overload it, this is a reference comparison.
            if (this.PopupReminder != other.PopupReminder)
                return false;
            if (this.EmailReminder != other.EmailReminder)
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
            // The same reference is equal without any member being compared.
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // A null argument is never equal to an existing instance.
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // The exact runtime type must match. Through this override, a TaskTemplate and a
            // TaskTemplateHistory never compare equal, even when all shared members match.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // After the type check the cast cannot fail, and the typed overload does the member
            // comparison.
            TaskTemplate entity = (TaskTemplate)obj;
            return this.Equals(entity);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplate obj1, TaskTemplate obj2)
        {
            // ReferenceEquals is used instead of == so the check does not call back into this
            // operator. Two nulls, or one instance on both sides, count as equal.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If exactly one side is null the result is false, which also keeps the Equals call
            // below from running on a null reference.
            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Both operands are typed TaskTemplate, so this binds to the typed Equals, which is
            // not virtual. The members compared follow the declared type of the operands.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplate obj1, TaskTemplate obj2)
        {
            // Defined as the negation of ==, so the two operators agree for every operand pair.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(TaskTemplate obj1, object obj2)
        {
            // This overload is chosen when a TaskTemplate is compared with an operand whose static
            // type is object.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // The argument is typed object here, so the virtual Equals(object) runs and applies
            // its exact-type check before comparing members.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(TaskTemplate obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator ==(object obj1, TaskTemplate obj2)
        {
            // Mirror of the previous overload, for an object on the left and a TaskTemplate on the
            // right.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (object.ReferenceEquals(obj1, null) || object.ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals is called on obj2, the operand known to be a TaskTemplate, so its runtime
            // Equals(object) override decides the result.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// 不相等操作符重载
        /// </summary>
        /// <param name="obj1">对象1</param>
        /// <param name="obj2">对象2</param>
        /// <returns>判断结果</returns>
        public static bool operator !=(object obj1, TaskTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// 获取对象的HashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            // The hash starts from the base hash. For each member, the running value is multiplied
            // by 397 and the member's hash is XORed in, in the same order as Equals. Overflow
            // wraps in the default unchecked context. For example, a running value of 1 and a
            // Subject hash of 2 give 1 * 397 ^ 2 = 399. Unset nullable dates hash to 0. Any member
            // added to Equals needs a matching term here so that equal templates keep equal
            // hashes.
            return ((((((((((((((((base.GetHashCode() * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Subject)) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Description)) * 397 ^
                   this.StartDateType.GetHashCode()) * 397 ^
                   this.StartDateDaysAfter.GetHashCode()) * 397 ^
                   this.StartDate.GetHashCode()) * 397 ^
                   this.EndDateType.GetHashCode()) * 397 ^
                   this.EndDateDaysAfter.GetHashCode()) * 397 ^
                   this.EndDate.GetHashCode()) * 397 ^
                   this.PercentComplete.GetHashCode()) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Status)) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Priority)) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.Type)) * 397 ^
                   EquatableUtils.GetListHashCode(this.Assignees)) * 397 ^
                   EquatableUtils.GetListHashCode(this.Attachments)) * 397 ^
                   EquatableUtils.GetListHashCode(this.RelatedEntities)) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.PopupReminder)) * 397 ^
                   EquatableUtils.GetObjectHashCode(this.EmailReminder);
        }

        #endregion
    }
}
