/*
 * Builds per-user temporary folder paths under one cache root and creates each folder before
 * returning its path.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365SyncTempFolderService : IMicrosoft365SyncTempFolderService
{
    private readonly string BaseFolder;

    public Microsoft365SyncTempFolderService()
    {
        // Resolved once from the process working directory at construction, so later changes to
        // that directory do not move the root.
        BaseFolder = Path.Combine(Environment.CurrentDirectory, "Cache", "TempFiles", "Microsoft365");
        Disk.SafeCreateDirectory(BaseFolder);
    }

    /// <summary>用戶郵件暫存資料夾路徑 示例：c:\appRoot\Cache\TempFiles\Microsoft365\email/username</summary>
    /// <param name="username">用戶名稱</param>
    /// <returns>用戶的暫存資料夾路徑</returns>
    public string GetEmailTempFolderPath(string username)
    {
        var emailAddress = Path.Combine(BaseFolder, username);
        // Runs on every call, so the folder is requested again even if it was removed after an
        // earlier call.
        Disk.SafeCreateDirectory(emailAddress);

        return emailAddress;
    }

    /// <summary>用戶郵件的暫存資料夾檔案路徑 示例：c:\appRoot\Cache\TempFiles\Microsoft365\{email/username}\{yyMMdd-HHmmss-fff}.eml</summary>
    /// <param name="username">用戶名稱</param>
    /// <param name="fileExtension">副檔名</param>
    /// <param name="folderPath">未使用</param>
    /// <returns>暫存檔案的完整路徑</returns>
    public string GetRandomFileNameInFolder(string username, string fileExtension, string? folderPath = null)
    {
        // Goes through GetEmailTempFolderPath so the user folder is created before a file name is
        // built inside it.
        return Disk.GetTempFileNameWithFullPath(GetEmailTempFolderPath(username), fileExtension);
    }
}
