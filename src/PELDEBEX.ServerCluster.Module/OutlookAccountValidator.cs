using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The validator that AccountValidatorFactory's naming rule asks for a user's Outlook account (the desktop Outlook sync's);
    /// each user keeps an Outlook account of their own, so only a missing account is refused.
    /// </summary>
    public class OutlookAccountValidator : IAccountValidator
    {
        public OutlookAccountValidator(IAccountDao accountDao)
        {
        }

        public void Validate(Guid accountId, AccountBase account)
        {
            if (account == null)
            {
                throw new ArgumentException("acount is null");
            }
        }
    }
}
