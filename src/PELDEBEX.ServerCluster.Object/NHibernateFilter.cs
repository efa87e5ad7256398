namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Names of the tenant filter: the NHibernate filter a mapping declares, its parameter, and
    /// the context header that holds the caller's registered domain.
    /// </summary>
    public static class NHibernateFilter
    {
        public const string FilterName = "RegDomainFilter";

        public const string ParamName = "regDomain";

        public const string RegDomain = "RegDomain";
    }
}
