namespace PELDEBEX.Client.Panel
{
    /// <summary>The list of items linked to a record (a bindable control).</summary>
    public class CtrlLinkedItemBase : CtrlBindable
    {
    }
}
