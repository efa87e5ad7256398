/*
 * Starts the client download tool: it points the working directory at the executable's folder,
 * loads configuration and logging, then opens the main form only when .NET Framework 4.8 is found.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Configuration;
using PELDEBEX.Utils.LogProvider;
using PELDEBEX.Utils.Win32;

namespace PELDEBEX.Deploy.ClientDownload
{
  public static class Program
  {
    private static ILogger logger;

    [STAThread]
    private static void Main()
    {
      // Relative paths such as "Config.yml" then resolve against the executable's folder, wherever
      // the tool is launched from.
      Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
      Program.InitConfiguration();
      Program.logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
      // IntPtr.Size is 8 in a 64-bit process, which logs 64; otherwise it logs 32.
      Program.logger.LogInformation("Running on {0}-bit os", IntPtr.Size == 8 ? 64 : 32);
      if (!Program.IsDotNetInstalled())
      {
        string text = "环境异常：缺少 .Net Framework 4.8 Framework 环境";
        string caption = "运行环境检测";
        // When the dialog returns OK, Main returns and the form never opens.
        if (MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
          return;
      }
      Program.RunApplication();
    }

    private static void InitConfiguration()
    {
      GlobalConfigurationUtils.InitConfiguration(typeof (Program).Assembly, typeof (Program).Namespace + "<config-resource-name>", "Config.yml");
      LogProviderUtils.InitLogging(null);
    }

    private static bool IsDotNetInstalled() => new DotNetUtils().IsInstalled(DotNetVersion.V48);

    private static void RunApplication()
    {
      Application.EnableVisualStyles();
      // Must be called before any window is created.
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FrmMain());
    }
  }
}
