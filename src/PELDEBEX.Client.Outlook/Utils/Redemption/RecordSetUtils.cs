namespace PELDEBEX.Utils.Redemption;

using System;
using ADODB;
/// <summary>
/// Reads id columns from the current row; each method returns null when its column holds DBNull,
/// and non-null values must be strings.
/// </summary>
public static class RecordSetUtils
{
    public static string? GetEntryId(this Recordset recordSet)
    {
        /*
         *      EntryIDString    "RANDOM_ENTRYID"   string - base 64 的未经二进制转换(bin.hex)的字符串，即outlook对象的hex_EntryId。
         *      ENTRYID          "PR_ENTRYID"	    string - 16进制字符串，是outlook对象的hex_EntryId，用于RDO.GetItemFromID时传入参数。		
         */
        string? entryId = null;
        // PR_ENTRYID wins; PR_RECORD_KEY is read only when PR_ENTRYID is DBNull, and null is
        // returned when both are.
        if (recordSet.Fields["PR_ENTRYID"].Value != DBNull.Value)
        {
            // VB 以10进制显示   C#是16进制
            entryId = (string)recordSet.Fields["PR_ENTRYID"].Value;
        }
        else if (recordSet.Fields["PR_RECORD_KEY"].Value != DBNull.Value)
        {
            // RANDOM_ENTRYID 是 大写 base64，多个\n分段，32K一段，导入时需单独处理多个段，取反编码为HEX EntryId
            // base64没有\n\r等换行，大段文本框会自动换行
            entryId = (string)recordSet.Fields["PR_RECORD_KEY"].Value;
        }
        return entryId;
    }
    /// <summary> 非常夸张  其他属性以dec dump呈现，文件夹是bin dump, 关键是这个dump他是个hex的字符串只是显示没有选择hex                    </summary>
    public static string? GetFolderId(this Recordset recordSet)
    {
        /*
         *      FolderIDString  "RANDOM_FOLDERID"
         *      FOLDERID        "PR_RECORD_KEY"
         */
        string? folderId = null;
        // Folder ids come from PR_RECORD_KEY alone, with no PR_ENTRYID fallback.
        if (recordSet.Fields["PR_RECORD_KEY"].Value != DBNull.Value)
        {
            // RANDOM_ENTRYID 是 大写 base64，多个\n分段，32K一段，导入时需单独处理多个段，取反编码为HEX EntryId
            // base64没有\n\r等换行，大段文本框会自动换行
            folderId = (string?)recordSet.Fields["PR_RECORD_KEY"].Value;
        }
        return folderId;
    }
    public static string? GetStoreId(this Recordset recordSet)
    {
        /*
         *      StoreIDString   "RANDOM_STOREID"
         *      STOREID         "PR_STORE_ENTRYID" 
         */
        string? storeId = null;
        if (recordSet.Fields["PR_STORE_ENTRYID"].Value != DBNull.Value)
        {
            storeId = (string?)recordSet.Fields["PR_STORE_ENTRYID"].Value;
        }
        return storeId;
    }
}
