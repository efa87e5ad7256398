/*
 * Wraps an Opportunity entity together with caller-supplied lists of types, stages and currencies,
 * exposing them and an assign flag as data contract members for serialization.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class OpportunityViewModel : ViewModelBase<Opportunity>
    {
        bool m_enableAssign;
        readonly IList<OpportunityType> _opportunityTypes;
        readonly IList<OpportunityStage> _opportunityStages;
        readonly IList<Currency> _currencies;
        public OpportunityViewModel(Opportunity opportunity,
            IList<OpportunityType> opportunityTypes,
            IList<OpportunityStage> opportunityStages,
            IList<Currency> currencies) : base(opportunity)
        {
            // The list references are stored as given, with no copy or null check, so the caller's
            // later changes show through these properties.
            _opportunityTypes = opportunityTypes;
            _opportunityStages = opportunityStages;
            _currencies = currencies;
        }

        public override string Title
        {
            // Null-conditional access gives a null title, not an exception, when no entity is set.
            get { return Entity?.Name; }
        }

        [DataMember]
        public IList<OpportunityType> OpportunityTypes
        {
            get { return _opportunityTypes; }
        }

        [DataMember]
        public IList<OpportunityStage> OpportunityStages
        {
            get { return _opportunityStages; }
        }

        [DataMember]
        public IList<Currency> Currencies
        {
            get { return _currencies;}
        }

        [DataMember]
        public bool EnableAssign
        {
            get { return m_enableAssign; }
            // Writes go through the base SetValue, unlike the read-only list properties.
            set { SetValue(ref m_enableAssign, value); }
        }

    }




}
