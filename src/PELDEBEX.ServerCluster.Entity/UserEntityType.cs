namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// UserEntityType
    /// </summary>
    public enum UserEntityType
    {
        /// <summary>
        /// system
        /// </summary>
        System = 0,
        /// <summary>
        /// normal
        /// </summary>
        Normal = 1,
        None,
        USER,
        PARTICIPANT_TEMPLATE,
        UserListContact,
        KiteUser,
        Customer,
        Contact,
        CompanyOwner
    }
}
