
namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Handles the root item's desired height changed event.
    /// </summary>
    /// <param name="sender">The sender of the event, typically the item.</param>
    /// <param name="height">The new desired height.</param>
    public delegate void DesiredHeightChangedDelegate(object sender, int height);
}
