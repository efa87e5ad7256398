namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// 鉴权器相关
    /// </summary>
    public static class AuthorizationCheckerNames
    {
        /// <summary>
        /// 获取权限
        /// </summary>
        public static string GetChecker => j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(354);
        /// <summary>
        /// 更新权限
        /// </summary>
        public static string UpdateChecker => j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(396);
        /// <summary>
        /// 删除权限
        /// </summary>
        public static string DeleteChecker => j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(444);
    }
}
