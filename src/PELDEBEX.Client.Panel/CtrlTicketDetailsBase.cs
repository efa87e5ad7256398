/*
 * Declares a control class that only fixes the two type arguments of CtrlBindable to
 * TicketViewModel and Ticket and adds no members of its own, so all of its behaviour comes from
 * that base.
 */
using DevExpress.XtraEditors;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Framework;
using PELDEBEX.Framework.Global;
using PELDEBEX.Framework.Language;
using PELDEBEX.Framework.Library;
using PELDEBEX.Framework.Proxy;
using PELDEBEX.Acs.Proxy;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using PELDEBEX.Framework.Image;
using PELDEBEX.Framework.Control;

namespace PELDEBEX.Client.Panel
{
    public class CtrlTicketDetailsBase : CtrlBindable<PELDEBEX.ServerCluster.Module.TicketViewModel, PELDEBEX.ServerCluster.Module.Ticket>
    {

        /// <summary>
        /// Does no work of its own; C# runs the base class's parameterless constructor before this
        /// empty body.
        /// </summary>
        public CtrlTicketDetailsBase()
        {
        }

    }
}
