/*
 * Turns a bound Guid user id into that user's name for display by looking it up in UserDB, giving
 * null when no user matches.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework.Business;
namespace PELDEBEX.Client.Panel
{
    public static class EntityBindingUtils
    {
        public static void SwitchToUserName(object sender,ConvertEventArgs e)
        {
            UserItem user=UserDB.UserFromUserId((Guid)e.Value);
            e.Value = user?.Name;
        }
    }
}
