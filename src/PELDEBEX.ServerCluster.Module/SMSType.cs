namespace PELDEBEX.ServerCluster.Module
{
    public enum SMSType
    {
        /// <summary>
        /// Values are implicit, so inserting a member before MMS changes its number.
        /// </summary>
        SMS,
        MMS,
        /// <summary>A text that a user wrote and sent.</summary>
        Manual
    }
}
