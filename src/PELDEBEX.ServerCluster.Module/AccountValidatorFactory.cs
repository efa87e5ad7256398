/*
 * Builds and caches one validator per account type, finding the class by naming convention and
 * creating it through reflection. The cache is checked without locking, then checked again under
 * the lock, so concurrent misses for the same type create only one validator. The validator keeps
 * the accountDao passed on the first request for its type. Later calls get the cached instance,
 * whatever DAO they pass.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AccountValidatorFactory : IAccountValidatorFactory
    {
        private readonly object m_factoryLock = new object();
        private readonly IDictionary<Type, IAccountValidator> m_validates = new ConcurrentDictionary<Type, IAccountValidator>();

        #region IAccountValidatorFactory Members

        public IAccountValidator GetValidator(Type accountType, IAccountDao accountDao)
        {
            IAccountValidator validator;
            // Unlocked first read, safe on the concurrent dictionary; the lock is taken only on a
            // cache miss.
            m_validates.TryGetValue(accountType, out validator);

            if (validator == null)
            {
                using (TimedLock.Lock(m_factoryLock))
                {
                    m_validates.TryGetValue(accountType, out validator);

                    if (validator == null)
                    {
                        // Naming rule: e.g. GoogleAccount maps to
                        // "<namespace>.GoogleAccountValidator", which needs a constructor
                        // taking IAccountDao.
                        string validatorClass = this.GetType().Namespace + "." + accountType.Name + "Validator";
                        validator = (IAccountValidator)this.GetType().Assembly.GetType(validatorClass).GetConstructor(new Type[] { typeof(IAccountDao) }).Invoke(new object[] { accountDao });

                        // Stored under the lock before returning, so the next caller's unlocked
                        // read finds it.
                        m_validates[accountType] = validator;
                    }
                }
            }

            return validator;
        }
        #endregion
    }
}
