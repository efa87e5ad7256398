/*
 * Closes the show-entity module over FrmPhone and PhoneViewModel for PhoneEditor.
 */
namespace PELDEBEX.Client.Panel
{
    using Framework;
    using ServerCluster.Module;

    public class ShowPhone : ShowEntity<FrmPhone, PhoneViewModel>
    {
    }
}
