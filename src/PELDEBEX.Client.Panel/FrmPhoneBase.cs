namespace PELDEBEX.Client.Panel
{
    using ServerCluster.Module;

    /// <summary>
    /// Non-generic base so FrmPhone can be opened in the designer.
    /// </summary>
    public class FrmPhoneBase : FrmEditor<PhoneViewModel, Phone>
    {
    }
}
