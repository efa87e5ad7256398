/*
 * Extends the base panel command contract for PhoneListView with two paste commands, each taking a
 * waiting view model, a list of item ids and a target entity id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

public interface IPhonePanelCommandService : IBasePanelCommandService<PhoneListView>
{
    void PastePhoneToContact(WaitingViewModel phoneListViewModel, IList<Guid> itemIds, Guid targetEntityId);

    void PastePhoneToCompany(WaitingViewModel phoneListViewModel, IList<Guid> itemIds, Guid targetEntityId);
}
