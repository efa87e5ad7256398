/*
 * Declares one asynchronous Populate operation, taking a waiting view model and an item that
 * carries an id and raises property-change events.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    public interface IBasePanelCommandService<T>
        where T : IId, INotifyPropertyChanged
    {
        Task Populate(WaitingViewModel waitingViewModel, T listView);
    }
}
