namespace PELDEBEX.Client.Panel
{
    /// <inheritdoc/>
    public class CtrlOpportunityLinkTo : CtrlOpportunityLinkToBase
    {
        /// <inheritdoc/>
        public CtrlOpportunityLinkTo()
        {
        }
    }
}
