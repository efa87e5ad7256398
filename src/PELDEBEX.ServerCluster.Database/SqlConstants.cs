namespace PELDEBEX.ServerCluster.Database
{
    /// <summary>Parameter names of the common table fields.</summary>
    public static class TableFieldName
    {
        public const string TIMESTAMP = "@Timestamp";
    }

    /// <summary>The name of the i-th numbered SQL parameter (string.Format with the index).</summary>
    public static class SqlAtParam
    {
        public const string siPara = "@p{0}";
    }

    /// <summary>The separator of SQL lists.</summary>
    public static class SqlCommo
    {
        public const string koma = ",";
    }
}
