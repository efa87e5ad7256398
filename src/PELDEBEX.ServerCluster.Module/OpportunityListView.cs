/*
 * Describes one opportunity as a flat row for lists. A row holds the record's identity and audit
 * values, its name, comment, expiry and follow-up dates, stage, type, sale amount, currency,
 * probability, invoice, assignees and eight free-text custom fields. Each property keeps its value
 * in a private m_ field and writes it through the inherited SetValue, passing the field by
 * reference and a lambda that names the property. A row is either created empty, with an empty
 * assignee list, and filled property by property, or built from an Opportunity, whose values are
 * copied through the same setters in one pass. ToString gives the name.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Entity;
    using Object;
    using Property;

    /// <summary>
    /// [Serializable] lets formatters that copy fields store the m_ fields, while [DataContract]
    /// limits contract serialization to members marked DataMember, so a property added without that
    /// attribute is left out of the contract.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpportunityListView : EntityListView
    {
        /// <summary>
        /// Backing field for Name. Like the other m_ fields, it is written through SetValue in its
        /// property setter; the parameterless constructor is the one place that assigns a field
        /// directly.
        /// </summary>
        private string m_name;

        /// <summary>
        ///     名称
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // SetValue receives the field by reference so it can store the new value itself,
                // and the lambda identifies the property as an expression rather than a string
                // literal, which keeps the name in step if the property is renamed.
                SetValue( ref m_name, value, () => Name );
            }
        }


        private string m_comment;

        /// <summary>
        ///     备注
        /// </summary>
        [DataMember]
        public string Comment
        {
            get
            {
                return m_comment;
            }
            set
            {
                SetValue( ref m_comment, value, () => Comment );
            }
        }


        /// <summary>
        /// Nullable, so null stands for no expiry date instead of a sentinel such as
        /// DateTime.MinValue; the follow-up date below uses the same convention.
        /// </summary>
        private DateTime? m_expiryDate;

        /// <summary>
        ///     PO过期日期
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate
        {
            get
            {
                return m_expiryDate;
            }
            set
            {
                SetValue( ref m_expiryDate, value, () => ExpiryDate );
            }
        }


        private DateTime? m_followUpDate;

        /// <summary>
        ///     跟进日期
        /// </summary>
        [DataMember]
        public DateTime? FollowUpDate
        {
            get
            {
                return m_followUpDate;
            }
            set
            {
                SetValue( ref m_followUpDate, value, () => FollowUpDate );
            }
        }


        private OpportunityStage m_stage;

        /// <summary>
        ///     成交阶段
        /// </summary>
        [DataMember]
        public OpportunityStage Stage
        {
            get
            {
                return m_stage;
            }
            set
            {
                SetValue( ref m_stage, value, () => Stage );
            }
        }


        private OpportunityType m_type;

        /// <summary>
        ///     类型
        /// </summary>
        [DataMember]
        public OpportunityType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                SetValue( ref m_type, value, () => Type );
            }
        }


        /// <summary>
        /// decimal holds the amount exactly in base ten, so adding up row amounts does not pick up
        /// binary rounding. Nothing in this class converts between currencies or checks the sign.
        /// </summary>
        private decimal m_saleAmount;

        /// <summary>
        ///     销售额
        /// </summary>
        [DataMember]
        public decimal SaleAmount
        {
            get
            {
                return m_saleAmount;
            }
            set
            {
                SetValue( ref m_saleAmount, value, () => SaleAmount );
            }
        }


        private Currency m_currency;

        /// <summary>
        ///     货币类型
        /// </summary>
        [DataMember]
        public Currency Currency
        {
            get
            {
                return m_currency;
            }
            set
            {
                SetValue( ref m_currency, value, () => Currency );
            }
        }


        /// <summary>
        /// A plain int with no range enforced by this class, so whatever value the opportunity or a
        /// caller supplies is kept as is.
        /// </summary>
        private int m_probability;

        /// <summary>
        ///     成功率
        /// </summary>
        [DataMember]
        public int Probability
        {
            get
            {
                return m_probability;
            }
            set
            {
                SetValue( ref m_probability, value, () => Probability );
            }
        }


        private string m_invoice;

        /// <summary>
        ///     发票号
        /// </summary>
        [DataMember]
        public string Invoice
        {
            get
            {
                return m_invoice;
            }
            set
            {
                SetValue( ref m_invoice, value, () => Invoice );
            }
        }


        /// <summary>
        /// The parameterless constructor starts this as an empty list. The constructor taking an
        /// Opportunity does not chain to it, so there the list is whatever the opportunity
        /// supplies, which may be null.
        /// </summary>
        private IList<OpportunityAssignee> m_assignees;

        /// <summary>
        ///     受理者集合
        /// </summary>
        [DataMember]
        public IList<OpportunityAssignee> Assignees
        {
            get
            {
                return m_assignees;
            }
            set
            {
                SetValue( ref m_assignees, value, () => Assignees );
            }
        }


        /// <summary>
        /// First of eight free-text slots, CustomField1 to CustomField8. Each is a string that this
        /// class stores and copies unchanged without giving it any meaning.
        /// </summary>
        private string m_customField1;

        /// <summary>
        ///     自定义属性1
        /// </summary>
        [DataMember]
        public string CustomField1
        {
            get
            {
                return m_customField1;
            }
            set
            {
                SetValue( ref m_customField1, value, () => CustomField1 );
            }
        }


        private string m_customField2;

        /// <summary>
        ///     自定义属性2
        /// </summary>
        [DataMember]
        public string CustomField2
        {
            get
            {
                return m_customField2;
            }
            set
            {
                SetValue( ref m_customField2, value, () => CustomField2 );
            }
        }


        private string m_customField3;

        /// <summary>
        ///     自定义属性3
        /// </summary>
        [DataMember]
        public string CustomField3
        {
            get
            {
                return m_customField3;
            }
            set
            {
                SetValue( ref m_customField3, value, () => CustomField3 );
            }
        }


        private string m_customField4;

        /// <summary>
        ///     自定义属性4
        /// </summary>
        [DataMember]
        public string CustomField4
        {
            get
            {
                return m_customField4;
            }
            set
            {
                SetValue( ref m_customField4, value, () => CustomField4 );
            }
        }


        private string m_customField5;

        /// <summary>
        ///     自定义属性5
        /// </summary>
        [DataMember]
        public string CustomField5
        {
            get
            {
                return m_customField5;
            }
            set
            {
                SetValue( ref m_customField5, value, () => CustomField5 );
            }
        }


        private string m_customField6;

        /// <summary>
        ///     自定义属性6
        /// </summary>
        [DataMember]
        public string CustomField6
        {
            get
            {
                return m_customField6;
            }
            set
            {
                SetValue( ref m_customField6, value, () => CustomField6 );
            }
        }


        private string m_customField7;

        /// <summary>
        ///     自定义属性7
        /// </summary>
        [DataMember]
        public string CustomField7
        {
            get
            {
                return m_customField7;
            }
            set
            {
                SetValue( ref m_customField7, value, () => CustomField7 );
            }
        }


        private string m_customField8;

        /// <summary>
        ///     自定义属性8
        /// </summary>
        [DataMember]
        public string CustomField8
        {
            get
            {
                return m_customField8;
            }
            set
            {
                SetValue( ref m_customField8, value, () => CustomField8 );
            }
        }


        /// <summary>
        /// Leaves every other field at its default: strings, dates and the opportunity type are
        /// null, and the amount and probability are zero. Assignees gets an empty list so callers
        /// can add to it without a null check. The field is set directly, so this initial list does
        /// not pass through SetValue.
        /// </summary>
        public OpportunityListView()
        {
            m_assignees = new List<OpportunityAssignee>();
        }

        /// <summary>
        /// Builds a row from an Opportunity by assigning each property through its setter, so every
        /// value passes through SetValue just as if it were set by hand. opportunity must not be
        /// null, because its members are read straight away.
        /// </summary>
        public OpportunityListView( Opportunity opportunity )
        {
            // Identity and version come first so the row carries the same Id and Version as its
            // source, followed by the creator, modifier and owner values.
            Id = opportunity.Id;
            Version = opportunity.Version;
            CreatedBy = opportunity.CreatedBy;
            CreatedOn = opportunity.CreatedOn;
            ModifiedBy = opportunity.ModifiedBy;
            ModifiedOn = opportunity.ModifiedOn;
            OwnerId = opportunity.OwnerId;
            Name = opportunity.Name;
            Comment = opportunity.Comment;
            ExpiryDate = opportunity.ExpiryDate;
            FollowUpDate = opportunity.FollowUpDate;
            Stage = opportunity.Stage;
            Type = opportunity.Type;
            SaleAmount = opportunity.SaleAmount;
            Currency = opportunity.Currency;
            Probability = opportunity.Probability;
            Assignees = opportunity.Assignees;
            CustomField1 = opportunity.CustomField1;
            CustomField2 = opportunity.CustomField2;
            CustomField3 = opportunity.CustomField3;
            CustomField4 = opportunity.CustomField4;
            CustomField5 = opportunity.CustomField5;
            CustomField6 = opportunity.CustomField6;
            CustomField7 = opportunity.CustomField7;
            CustomField8 = opportunity.CustomField8;
        }

        /// <summary>
        ///     转换成字符串的表示形式
        /// </summary>
        /// <returns>转换成字符串的表示形式</returns>
        public override string ToString()
        {
            // Returns Name as stored, so a row without a name yields null rather than an empty
            // string.
            return Name;
        }
    }
}
