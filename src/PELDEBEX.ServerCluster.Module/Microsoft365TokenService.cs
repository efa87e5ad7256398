/*
 * Service for Microsoft 365 token records that sends Get and Update straight to the token DAO,
 * which it also hands to the ObjectService base.
 */
using System;
using Spring.Transaction;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class Microsoft365TokenService : ObjectService<Microsoft365Token>, IMicrosoft365TokenService
    {
        private IMicrosoft365TokenDao _microsoft365TokenDao;

        public Microsoft365TokenService(IMicrosoft365TokenDao microsoft365TokenDao) : base(microsoft365TokenDao)
        {
            _microsoft365TokenDao = microsoft365TokenDao;
        }

        public override Microsoft365Token Update(Microsoft365Token microsoft365Token)
        {
            return _microsoft365TokenDao.Update(microsoft365Token);
        }

        public override Microsoft365Token? Get(Guid microsoft365TokenId)
        {
            // Guid.Empty is rejected with ArgumentException before any DAO lookup, so it never
            // reaches the DAO.
            if (microsoft365TokenId == Guid.Empty)
            {
                throw new ArgumentException("microsoft365TokenId is empty.");
            }

            return _microsoft365TokenDao.Get(microsoft365TokenId);
        }
    }
}
