/*
 * Declares picking a validator by account runtime type, given an IAccountDao.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IAccountValidatorFactory
    {
        IAccountValidator GetValidator(Type accountType, IAccountDao accountDao);
    }
}
