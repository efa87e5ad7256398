/*
 * Contravariant binding contract: an IBindable of a base view model accepts derived ones.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IBindable<in TViewModel> where TViewModel : ViewModelBase
{
    void Bind(TViewModel viewModel);

    void Parse();
}
