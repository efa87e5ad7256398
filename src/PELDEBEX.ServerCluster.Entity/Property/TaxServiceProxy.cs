/*
 * Implements ITaxService by handing an inner tax service and a message service to the
 * PropertyObjectServiceProxy base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
    public class TaxServiceProxy : PropertyObjectServiceProxy<Tax, ITaxService, IObjectMessageService>, ITaxService
    {
        public TaxServiceProxy(ITaxService taxService, IObjectMessageService objectMessageService) :
            base(taxService, objectMessageService)
        { }
    }
}
