/*
 * Declares an empty base control typed through UIElement over a single PhoneNumber.
 */
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Client.Entity;

namespace PELDEBEX.Client.Entity
{
    public class CtrlPhoneBase : UIElement<PhoneNumber>
    {
        public CtrlPhoneBase()
        {
        } 
        
    }
}
