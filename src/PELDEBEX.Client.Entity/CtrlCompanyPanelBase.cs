/*
 * Gives company list panels the generic entity list-view base typed to CompanyItem; the
 * parameterless constructor passes a null parent.
 */
using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Entity
{
    public class CtrlCompanyPanelBase : CtrlEntityListViewPanel<CompanyItem>
    {
        public CtrlCompanyPanelBase() : base(null) {}
        public CtrlCompanyPanelBase(IMultiPanel parent) : base(parent) {}
    }
}
