using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmChooseUser
    {
        /// <summary>The users checked in any group, each once, in the order of the groups.</summary>
        public IList<UserView> GetSelectedUsers() =>
            scrGroups.Controls.OfType<CheckedListBoxControl>()
                .SelectMany(list => list.CheckedItems.Cast<CheckedListBoxItem>().Select(item => (UserView)item.Value))
                .GroupBy(user => user.Id)
                .Select(group => group.First())
                .ToList();
    }
}
