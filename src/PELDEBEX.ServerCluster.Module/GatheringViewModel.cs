/*
 * Wraps a Gathering entity for display by handing it to the generic view-model base and taking the
 * title from the entity.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class GatheringViewModel : ViewModelBase<Gathering>
    {
        #region Public Constructors

        public GatheringViewModel(Gathering gathering)
            : base(gathering)
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Yields null instead of throwing when no entity is held, because of the null-conditional
        /// access.
        /// </summary>
        public override string Title => Entity?.Name;

        #endregion
    }
}
