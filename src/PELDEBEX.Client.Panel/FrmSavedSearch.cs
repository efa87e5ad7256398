/*
 * Editor window for one saved search, built on the generic editor form. The Details tab holds the
 * name and conditions, a Configuration tab added here holds options and layout, and the Sharing
 * tab holds the user list. The constructor runs InitializeComponent before InitializeLayout and
 * AttachEvents because both touch controls the designer code creates. On save, OnSaving copies the
 * sharing selection onto the entity first and only then validates the conditions, so a rejected
 * save still leaves SharedToUsers changed on the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class FrmSavedSearch : FrmSavedSearchBase
    {
        private IContainer components;
        private global::PELDEBEX.Client.Panel.CtrlSavedSearchDetails ctrlDetails;
        private global::DevExpress.XtraTab.XtraTabPage tb_Configuration;
        private global::PELDEBEX.Client.Panel.CtrlSavedSearchOptions ctrlOptions;
        private global::PELDEBEX.Client.Panel.CtrlSavedSearchSharing ctrlSharing1;

        public FrmSavedSearch()
        {
            this.InitializeComponent();
            // Needs the tab pages and header image created by InitializeComponent, so it must
            // follow that call.
            this.InitializeLayout();
            this.AttachEvents();
        }

        private void InitializeLayout()
        {
            base.SuspendLayout();
            base.Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SearchSaved]);
            this.m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.SavedSearch];
            this.m_tpgDetails.ImageIndex = ControlIconList.SearchSaved;
            this.tb_Configuration.ImageIndex = ControlIconList.SearchConfig;
            // Moves the Sharing page to the position equal to the page count, which places it
            // after the Configuration page the designer added.
            this.m_tabMain.TabPages.Move(this.m_tabMain.TabPages.Count, this.m_tpgSharing);
            // Captions are translated and the stored layout is loaded while layout is suspended,
            // so the form is laid out after both steps at ResumeLayout and PerformLayout.
            base.ChangeUILanguage();
            base.LoadLayout();
            base.ResumeLayout();
            this.PerformLayout();
        }

        private void AttachEvents()
        {
            this.m_chkTopMost.CheckedChanged += new EventHandler(this.m_chkTopMost_CheckedChanged);
        }

        /// <summary>
        /// Hands the generic editor the saved-search store of the current server connection.
        /// </summary>
        protected override IObjectDB<SavedSearch> ObjectDB
        {
            get
            {
                return ServerProvider.Server.SavedSearchDB;
            }
        }

        protected override string EntityName
        {
            get
            {
                return ItemName.SavedSearch;
            }
        }

        protected override ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.SavedSearch;
            }
        }

        /// <summary>
        /// The base focus runs first. The name box takes focus only when the Details page is
        /// selected; on any other tab the base choice stands.
        /// </summary>
        protected override void SetDefaultFocus()
        {
            base.SetDefaultFocus();
            if (this.m_tabMain.SelectedTabPage == this.m_tpgDetails)
            {
                this.ctrlDetails.SetDefaultFocus();
            }
        }

        /// <summary>
        /// Returns false only when ValidateConditions finds an incomplete condition. The sharing
        /// list is assigned before that check, so the entity holds it whether or not the save goes
        /// on.
        /// </summary>
        protected override bool OnSaving()
        {
            IList<Guid> sharing = this.ctrlSharing1.GetSharing();
            base.ViewModel.Entity.SharedToUsers = sharing;
            if (!this.ctrlDetails.ValidateConditions())
            {
                return false;
            }
            return true;
        }

        private void m_chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the window's always-on-top state in step with the check box.
            this.TopMost = this.m_chkTopMost.Checked;
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // The Configuration page is created in this class, so the base override cannot set its
            // caption and it is translated here.
            this.tb_Configuration.Text = LanguageService.GetString("Configuration");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlDetails = new global::PELDEBEX.Client.Panel.CtrlSavedSearchDetails();
            this.tb_Configuration = new global::DevExpress.XtraTab.XtraTabPage();
            this.ctrlOptions = new global::PELDEBEX.Client.Panel.CtrlSavedSearchOptions();
            this.ctrlSharing1 = new global::PELDEBEX.Client.Panel.CtrlSavedSearchSharing();
            ((global::System.ComponentModel.ISupportInitialize)this.m_chkTopMost.Properties).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_tabMain).BeginInit();
            this.m_tabMain.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.m_imgHeader).BeginInit();
            this.m_tpgDetails.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).BeginInit();
            this.tb_Configuration.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tpgSharing
            // 
            this.m_tpgSharing.Controls.Add(this.ctrlSharing1);
            this.m_tpgSharing.Size = new global::System.Drawing.Size(666, 472);
            // 
            // ctrlSharing1
            // 
            this.ctrlSharing1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ctrlSharing1.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlSharing1.Name = "ctrlSharing1";
            this.ctrlSharing1.Size = new global::System.Drawing.Size(666, 472);
            this.ctrlSharing1.TabIndex = 0;
            // 
            // m_tabMain
            // 
            this.m_tabMain.Location = new global::System.Drawing.Point(12, 64);
            this.m_tabMain.Size = new global::System.Drawing.Size(672, 503);
            this.m_tabMain.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] { this.tb_Configuration });
            this.m_tabMain.Controls.SetChildIndex(this.tb_Configuration, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgSharing, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_tpgDetails, 0);
            // 
            // m_tpgDetails
            // 
            this.m_tpgDetails.Controls.Add(this.ctrlDetails);
            this.m_tpgDetails.Size = new global::System.Drawing.Size(666, 472);
            // 
            // ctrlDetails
            // 
            this.ctrlDetails.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.ctrlDetails.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlDetails.Name = "ctrlDetails";
            this.ctrlDetails.Size = new global::System.Drawing.Size(666, 465);
            this.ctrlDetails.TabIndex = 0;
            // 
            // tb_Configuration
            // 
            this.tb_Configuration.Controls.Add(this.ctrlOptions);
            this.tb_Configuration.Name = "tb_Configuration";
            this.tb_Configuration.Size = new global::System.Drawing.Size(666, 472);
            this.tb_Configuration.Text = "Configuration";
            // 
            // ctrlOptions
            // 
            this.ctrlOptions.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ctrlOptions.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlOptions.Name = "ctrlOptions";
            this.ctrlOptions.Size = new global::System.Drawing.Size(666, 472);
            this.ctrlOptions.TabIndex = 0;
            // 
            // FrmSavedSearch
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(694, 608);
            this.Name = "FrmSavedSearch";
            this.Text = "Edit Saved Search";
            ((global::System.ComponentModel.ISupportInitialize)this.m_chkTopMost.Properties).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_tabMain).EndInit();
            this.m_tabMain.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.m_imgHeader).EndInit();
            this.m_tpgDetails.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).EndInit();
            this.tb_Configuration.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
    public class FrmSavedSearchBase : FrmEditor<SavedSearchViewModel, SavedSearch>
    {
    }
}
