using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Configuration panel of the saved-search editor, wrapping a search options control that edits
    /// the entity's Options and Layout. OnBound pushes both values into the control and Parse reads
    /// them back as a tuple. Neither value is data-bound, so any edit in the control sets the view
    /// model's IsChanged flag by hand.
    /// </summary>
    public class CtrlSavedSearchOptions : CtrlSavedSearchOptionsBase
    {
        private IContainer components;
        private global::PELDEBEX.Client.Search.Main.CtrlSearchOptions tab_CtrlSearchOptions1;

        public CtrlSavedSearchOptions()
        {
            this.InitializeComponent();
            this.AttachEvents();
        }

        private void AttachEvents()
        {
            this.tab_CtrlSearchOptions1.ValueChanged += new EventHandler<EventArgs>(this.tab_CtrlSearchOptions_ValueChanged);
        }

        private void tab_CtrlSearchOptions_ValueChanged(object sender, EventArgs e)
        {
            // Options and layout have no data binding, so this handler is how their edits reach
            // the IsChanged flag.
            base.ViewModel.IsChanged = true;
        }

        protected override void OnBound()
        {
            base.OnBound();
            this.tab_CtrlSearchOptions1.SetOptions(base.ViewModel.Entity.Options, base.ViewModel.Entity.Layout, false);
        }

        public override void Parse()
        {
            base.Parse();
            (SearchOption, SearchLayout) tuple = this.tab_CtrlSearchOptions1.GetSetOptions();
            SearchOption option = tuple.Item1;
            SearchLayout layout = tuple.Item2;
            base.ViewModel.Entity.Options = option;
            base.ViewModel.Entity.Layout = layout;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers an unset components field, since nothing in
                // this class assigns it.
                this.components?.Dispose();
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
            this.tab_CtrlSearchOptions1 = new global::PELDEBEX.Client.Search.Main.CtrlSearchOptions();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsEntity).BeginInit();
            ((global::System.Windows.Forms.Control)this).SuspendLayout();
            // 
            // tab_CtrlSearchOptions1
            // 
            this.tab_CtrlSearchOptions1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.tab_CtrlSearchOptions1.Location = new global::System.Drawing.Point(11, 59);
            this.tab_CtrlSearchOptions1.Name = "tab_CtrlSearchOptions1";
            this.tab_CtrlSearchOptions1.Size = new global::System.Drawing.Size(569, 521);
            this.tab_CtrlSearchOptions1.TabIndex = 1;
            this.tab_CtrlSearchOptions1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            // 
            // CtrlSavedSearchOptions
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.Controls.Add(this.tab_CtrlSearchOptions1);
            this.Name = "CtrlSavedSearchOptions";
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsEntity).EndInit();
            ((global::System.Windows.Forms.Control)this).ResumeLayout(false);
        }

        #endregion
    }
    public class CtrlSavedSearchOptionsBase : CtrlBindable<SavedSearchViewModel, SavedSearch>
    {
    }
}
