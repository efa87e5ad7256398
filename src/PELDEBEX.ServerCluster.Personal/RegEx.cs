using System.Text.RegularExpressions;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// The address check that the schema update steps apply before they keep an e-mail address.
    /// </summary>
    public static class RegEx
    {
        private static readonly Regex EmailAddress = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        public static bool IsValidEmailAddress(string address)
        {
            return address != null && EmailAddress.IsMatch(address);
        }
    }
}
