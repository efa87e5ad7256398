using System.Linq;
using System.Text;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// The SHA-256 hash of a text (its UTF-8 bytes), written as lowercase hexadecimal: how user
	/// passwords are stored.
	/// </summary>
	public static class SHA256
	{
		public static string ComputeHash(string text)
		{
			using (var sha = System.Security.Cryptography.SHA256.Create())
			{
				return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
			}
		}
	}
}
