/*
 * Picks the list icon for one company row from the wrapped CompanyItem. System companies always
 * get the local icon, whatever their purchase state. Companies owned by another user get a shared
 * icon, with a purchased variant. The user's own companies get the purchased or plain company
 * icon.
 */
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Global;

namespace PELDEBEX.Client.Entity
{
    public class CompanyBindItem : EntityBindItem<CompanyItem>
    {
        public override int ImageIndex
        {
            get
            {
                if (EntityItem.IfSystem)
                {
                    return ControlIconList.CompanyLocal;                    
                }
                else if (EntityItem.OwnerId != Global.Global.LoginUserId && !EntityItem.IfSystem)
                {
                    if (EntityItem.IsPurchased)
                    {
                        return ControlIconList.SharedCompanyPurchased;
                    }
                    else
                    {
                        return ControlIconList.SharedCompany;
                    }                    
                }
                else if (EntityItem.IsPurchased)
                {
                    return ControlIconList.CompanyPurchased;
                }
                return ControlIconList.Company;
            }
        }
    }
}
