/*
 * Shows companies as a checkable list. The constructor builds the designer layout, then runs _Init
 * and _SetLanguage, which are empty here. _loadItems fetches the companies related to the current
 * user through the Default relation and returns them as an IEntityItem array. Dispose releases the
 * designer container before the base control.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Entity;
using PELDEBEX.Client.Framework.Business;
using System.Linq;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Access.Cache.Shared;

namespace PELDEBEX.Client.Entity
{
    public class ctrlCompanyCheckedPanel : CtrlEntityCheckedList<CompanyItem>
    {
        private System.ComponentModel.IContainer components;

        public ctrlCompanyCheckedPanel()
        {
            this.InitializeComponent();
            this._Init();
            this._SetLanguage();
        }

        private void _Init()
        {
        }

        #region SetLanguage
        private void _SetLanguage()
        {
        }
        #endregion

        /// <summary>
        /// Casting each CompanyItem to IEntityItem lets the generic checked list hold them.
        /// </summary>
        protected override PELDEBEX.Client.Framework.Business.IEntityItem[] _loadItems()
        {
            return CompanyDB.CompaniesFromEntity(UserDB.CurrentUser(), ServerCluster.Object.EntityRelationType.Default).Cast<PELDEBEX.Client.Framework.Business.IEntityItem>().ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 286 by 486 size with font-based scaling. The control's Name comes from the
        /// resource string table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = ResourceStrings.StringTable.GOfSTn5PO(0);
            this.Size = new System.Drawing.Size(286, 486);
            this.ResumeLayout(false);
        }
    }
}
