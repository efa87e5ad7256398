namespace PELDEBEX.ServerCluster.Module
{
    public enum SMSType
    {
        /// <summary>
        /// Values are implicit, so inserting a member before MMS changes its number.
        /// </summary>
        SMS,
        MMS
    }
}
