namespace PELDEBEX.ServerCluster.Property
{
    /// <summary>
    /// Names under which the dictionary records raise their property changes: each is the name
    /// of the property it is raised for.
    /// </summary>
    internal static class StringTable
    {
        public const string Country = nameof(Country);
        public const string Region = nameof(Region);
        public const string City = nameof(City);
        public const string CountryCode = nameof(CountryCode);
        public const string AreaCode = nameof(AreaCode);
        public const string LocalNumber = nameof(LocalNumber);
        public const string Extension = nameof(Extension);
    }
}
