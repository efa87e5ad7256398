using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The validator that AccountValidatorFactory's naming rule asks for a Microsoft 365 mailbox account; each user may
    /// connect mailboxes of their own, so only a missing account is refused.
    /// </summary>
    public class Microsoft365AccountValidator : IAccountValidator
    {
        public Microsoft365AccountValidator(IAccountDao accountDao)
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
