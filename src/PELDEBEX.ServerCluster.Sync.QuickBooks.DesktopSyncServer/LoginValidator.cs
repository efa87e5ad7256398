/*
 * Accepts a login when the dictionary's "UserName" entry is found in the repository's user list,
 * and returns that name. Otherwise it returns null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <inheritdoc />
    public class LoginValidator : IDictionaryLoginValidator
    {
        private readonly ILoginRepository _loginRepository;

        /// <inheritdoc />
        public LoginValidator(ILoginRepository loginRepository)
        {
            _loginRepository = loginRepository;
        }

        /// <inheritdoc />
        public async Task<string> Validate(IDictionary<string, string> input)
        {
            // A null dictionary is rejected before the repository is consulted.
            if (input == null)
            {
                return null;
            }

            IList<string> userList = _loginRepository.GetAllUsers();
            // A missing key leaves userName null, and that null is then passed on to
            // ContainsInvariant.
            input.TryGetValue("UserName", out var userName);
            if (userList.ContainsInvariant(userName,true))
            {
                var result = await Task.FromResult(userName);
                return result;
            }
            return null; 
        }
    }
}
