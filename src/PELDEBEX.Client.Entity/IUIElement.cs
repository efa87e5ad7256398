namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Interface for UI DevExpress Element.
    /// </summary>
    public interface IUIElement
    {
        /// <summary>
        /// Write-only: callers can switch the element on or off but cannot read it back.
        /// </summary>
        bool IsEnabled { set; }
    }
}
