using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace PELDEBEX.ServerCluster.License
{
    /// <summary>
    /// The codes a licence file may be activated for on this machine: each is the SHA-256 (hex) of
    /// what identifies the machine. The machine information and MAC address used are recorded in
    /// the JSON lists beside the program.
    /// </summary>
    public class MachineInfo
    {
        private readonly string _path = AppDomain.CurrentDomain.BaseDirectory;

        public string GetActivationCode()
        {
            var info = string.Join("|", Environment.MachineName, Environment.ProcessorCount,
                Environment.Is64BitOperatingSystem, Environment.OSVersion.Platform);
            new MachineInfoDao(_path).Add(info);
            return Hash(info);
        }

        /// <summary>
        /// The former code, from the machine name alone.
        /// </summary>
        public string GetActivationCodeOld()
        {
            return Hash(Environment.MachineName);
        }

        public string GetActivationCodeByMacAddress()
        {
            var macAddress = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .OrderBy(n => n.Id)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(a => a.Length > 0) ?? string.Empty;
            new MacAddressDao(_path).Add(macAddress);
            return Hash(macAddress);
        }

        private static string Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }
    }
}
