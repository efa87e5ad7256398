/*
 * Wraps a Phone in the generic view-model base and adds two lookup lists, one of statuses and one
 * of stages, which are exposed read-only and kept exactly as the caller passed them.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    #region class PhoneViewModel +

	/// <summary>
	/// The ViewModel of Phone
	/// </summary>
    [Serializable]
    [DataContract]
    public class PhoneViewModel : ViewModelBase<Phone>
    {
        private readonly IList<PhoneStatus> m_phoneStatuses;

        private readonly IList<PhoneStage> m_phoneStages;

        public PhoneViewModel(Phone phone, IList<PhoneStatus> phoneStatuses, IList<PhoneStage> phoneStages) : base(phone)
        {
            // The lists are stored by reference, not copied, so later changes the caller makes
            // show through PhoneStatuses and PhoneStages; a null argument is returned as null.
            m_phoneStatuses = phoneStatuses;
            m_phoneStages = phoneStages;
        }

        /// <summary>
        /// Title
        /// </summary>
        public override string Title
        {
            get
            {
                // The null-conditional returns null when there is no entity instead of throwing.
                return Entity?.CallerName;
            }
        }

        /// <summary>
        /// Phone Statuses
        /// </summary>
        [DataMember]
        public IList<PhoneStatus> PhoneStatuses
        {
            get { return m_phoneStatuses; }
        }

        /// <summary>
        /// Phone Stages
        /// </summary>
        [DataMember]
        public IList<PhoneStage> PhoneStages
        {
            get { return m_phoneStages; }
        }
    }

    #endregion

}
