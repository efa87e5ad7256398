/*
 * Specializes the generic sharing control for saved searches and adds no behavior of its own
 * beyond disposing its component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlSavedSearchSharing : CtrlSharing<SavedSearchViewModel, SavedSearch>
    {
        private IContainer components;

        public CtrlSavedSearchSharing()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose call, then the base releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
