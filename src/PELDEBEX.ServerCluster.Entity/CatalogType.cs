namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// define catalog type
    /// </summary>
    public enum CatalogType
    {
        /// <summary>
        /// Represents for those appointment that will get locked at the contact expiration date
        /// If that appointment is Fixed and that contact has issued
        /// </summary>
        LockedAppointment = 0,
    }
}
