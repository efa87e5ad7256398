/*
 * Binds the generic entity display helper to the gathering form and view model.
 */
namespace PELDEBEX.Client.Panel
{
    using PELDEBEX.ServerCluster.Module;

    public class ShowGathering : ShowEntity<FrmGathering, GatheringViewModel>
    {
    }
}
