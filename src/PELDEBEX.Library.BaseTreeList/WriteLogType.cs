namespace PELDEBEX.Library.BaseTreeList
{
    //DB寫入LOG類型
    public enum WriteLogType { Insert, Update, Delete, Refresh, Add }
}
