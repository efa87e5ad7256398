/*
 * Runs external programs and waits for them. Execute starts a process, blocks until it exits and
 * treats exit code zero as success. InstallMsi, ExecuteBatFile and both Uninstall overloads only
 * build a command line for msiexec or cmd and hand it to Execute. Errors while running are logged
 * and returned as false, but the null-argument checks throw before anything starts.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Win32
{
    public class ShellSystem : IShell
    {
        private readonly ILogger _logger;

        public ShellSystem(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<ShellSystem>();
        }

        /// <inheritdoc/>
        public bool Execute(string fullPath, string parameter = null, string workingDirectory = null, bool useShellExecute = true)
        {
            if (fullPath == null)
            {
                throw new ArgumentNullException(nameof(fullPath));
            }
            if (workingDirectory == null)
            {
                // With no working directory given, the program's own folder is used;
                // Path.GetDirectoryName returns null for a root path such as C:\, which leads to
                // the exception below.
                workingDirectory = Path.GetDirectoryName(fullPath);
            }

            if (workingDirectory == null)
            {
                throw new ArgumentNullException(nameof(workingDirectory));
            }
            try
            {
                using var process = new Process()
                {
                    StartInfo =
                    {
                        FileName = fullPath,
                        WorkingDirectory = workingDirectory,
                        UseShellExecute = useShellExecute
                    }
                };

                if (!string.IsNullOrEmpty(parameter))
                {
                    process.StartInfo.Arguments = parameter;
                }

                process.Start();

                // This blocks the caller for as long as the program runs, and ExitCode can be read
                // only after the wait.
                process.WaitForExit();

                return process.ExitCode == 0;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "EXCEPTION_EXECUTING: " + fullPath);
                return false;
            }
        }

        /// <inheritdoc/>
        public bool InstallMsi(string fullMsiPath, string targetDir, string parameter = null, bool useShellExecute = true)
        {
            if (fullMsiPath == null)
            {
                throw new ArgumentNullException(nameof(fullMsiPath));
            }

            var workingDir = Path.GetDirectoryName(fullMsiPath);
            var msiFile = Path.GetFileName(fullMsiPath);
            var logFileName = Path.GetFileNameWithoutExtension(msiFile) + ".log";

            string arguments;

            if (targetDir != null)
            {
                // Example: for C:\Setup\App.msi with targetDir C:\Logs and parameter /qn, msiexec
                // runs in C:\Setup with /i "App.msi" /L*V "C:\Logs\App.log" /qn; without targetDir
                // the log is given as the bare name "App.log".
                arguments = $"/i \"{msiFile}\" /L*V \"{targetDir}\\{logFileName}\"";
            }
            else
            {
                arguments = $"/i \"{msiFile}\" /L*V \"{logFileName}\"";
            }

            if (!string.IsNullOrWhiteSpace(parameter))
            {
                arguments = arguments + " " + parameter;
            }

            return Execute("msiexec", arguments, workingDir, useShellExecute);
        }

        /// <inheritdoc/>
        public bool ExecuteBatFile(string fullBatFilePath, string parameter = null, bool useShellExecute = true)
        {
            var workingDir = Path.GetDirectoryName(fullBatFilePath);
            var batFileName = Path.GetFileName(fullBatFilePath);
            string result;
            if (!string.IsNullOrWhiteSpace(parameter))
            {
                result = "\"" + batFileName + "\" " + parameter;
            }
            else
            {
                result = "\"" + batFileName + "\"";
            }

            // Example: C:\Scripts\run.bat with parameter a b becomes /c ""run.bat" a b" run by cmd
            // in C:\Scripts; cmd strips the outer quote pair and keeps the quoted file name.
            result = "/c \"" + result + "\"";
            return Execute("cmd", result, workingDir, useShellExecute);
        }

        /// <inheritdoc/>
        public bool Uninstall(string productId, bool useShellExecute = true)
        {
            // The product id is appended unquoted, so it must already be in a form msiexec
            // accepts.
            var parameters = "/x " + productId;

            return Execute("msiexec", parameters, null, useShellExecute);
        }
        
        /// <inheritdoc/>
        public bool Uninstall(Guid productId, bool useShellExecute = true)
        {
            // The B Guid format prints with braces, so the key is msiexec /x followed by
            // the braced product code.
            return Uninstall($"{productId:B}", useShellExecute);
        }
    }
}
