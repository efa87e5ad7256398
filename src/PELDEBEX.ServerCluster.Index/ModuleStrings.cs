namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The client id that the document index service opens its database access under (Connect doesn't read it).
    /// </summary>
    public static class ModuleStrings
    {
        public const string MD = "MD";
    }
}

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// The system fields that a record type's field descriptions may name.
    /// </summary>
    public enum SysField
    {
        ModifiedBy
    }
}
