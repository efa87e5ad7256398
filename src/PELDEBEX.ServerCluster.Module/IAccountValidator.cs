/*
 * Declares validation of one account, given its id and object.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IAccountValidator
    {
        void Validate(Guid accountId, AccountBase account);
    }
}
