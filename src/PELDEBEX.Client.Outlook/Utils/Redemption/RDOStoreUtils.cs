namespace PELDEBEX.Utils.Redemption;

using global::Redemption;
/// <summary> <see cref="RDOStore"/> 工具										</summary>
public class RDOStoreUtils
{
    /// <summary> 根据StoreId获取存储									</summary>
    public static RDOStore GetStoreFromId(IRDOSession session, string storeId)
    {
        // Callers get the store as UnwrapStore returns it, not the direct result of
        // GetStoreFromID.
        return session.Stores.UnwrapStore(session.Stores.GetStoreFromID(storeId));
    }
}
