/*
 * Tax service built on PropertyObjectService over the injected tax DAO; its IsUsed override
 * ignores the id and returns false for every tax.
 */
using PELDEBEX.ServerCluster.Object;
using System;


namespace PELDEBEX.ServerCluster.Property
{
    public class TaxService : PropertyObjectService<Tax>, ITaxService
    {
        public TaxService(ITaxDao taxDao) :
            base(taxDao)
        { }
        public override bool IsUsed(Guid id)
        {
            return false;
        }
    }
}
