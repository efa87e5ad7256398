/*
 * Details panel of the saved-search editor: a name box bound to the entity and an advanced search
 * control that holds the tree of conditions. OnBound loads the entity's conditions into the search
 * control and Parse writes them back, and both pass through SearchUtils.FilterEmptyCondition.
 * Conditions are not data-bound, so edits in the search control set the view model's IsChanged
 * flag by hand. ValidateConditions walks each condition tree with an explicit stack and stops at
 * the first incomplete leaf, showing a message box.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Search;

namespace PELDEBEX.Client.Panel
{
    public class CtrlSavedSearchDetails : CtrlSavedSearchDetailsBase
    {
        private IContainer components;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private global::DevExpress.XtraEditors.TextEdit txb_Name;
        private global::System.Windows.Forms.Label lb_Name;
        private global::PELDEBEX.Client.Search.Main.CtrlSearchAdvanced ctrlSearchAdvanced1;

        public CtrlSavedSearchDetails()
        {
            this.InitializeComponent();
            this.InitializeLayout();
            this.BindControls();
            this.AttachEvents();
        }

        private void InitializeLayout()
        {
            ((global::System.Windows.Forms.Control)this).SuspendLayout();
            this.ctrlSearchAdvanced1.HideTitle();
            base.ChangeUILanguage();
            ((global::System.Windows.Forms.Control)this).ResumeLayout();
            ((global::System.Windows.Forms.Control)this).PerformLayout();
        }

        private void BindControls()
        {
            // Updates the entity on each property change rather than on validation, so the name is
            // current even if focus never leaves the box before saving.
            this.txb_Name.DataBindings.Add(Strings.BindingProperty, (object)this.m_bdsEntity, Strings.BindingMember, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void AttachEvents()
        {
            this.ctrlSearchAdvanced1.ValueChanged += new EventHandler<EventArgs>(this.ctrlSearch_ValueChanged);
        }

        public void SetDefaultFocus()
        {
            this.txb_Name.Focus();
        }

        private void ctrlSearch_ValueChanged(object sender, EventArgs e)
        {
            // The conditions live in the search control and not in bindings, so this handler is
            // how their edits set the IsChanged flag.
            base.ViewModel.IsChanged = true;
        }

        public bool ValidateConditions()
        {
            foreach (Condition condition in SearchUtils.FilterEmptyCondition(this.ctrlSearchAdvanced1.GetConditions()))
            {
                // Each top-level condition gets a fresh stack. Groups push their children and
                // leaves are checked, so nesting of any depth is covered without recursion.
                Stack<Condition> stack = new Stack<Condition>();
                stack.Push(condition);
                while (stack.Count != 0)
                {
                    Condition cond = stack.Pop();
                    if (!cond.IsGroupCondition)
                    {
                        // Date-range leaves need a field, a ValueType other than Null and a
                        // non-empty ValueId, and they skip the Type and Value check below.
                        if (cond.Operator == RelationalOperator.BetweenDateRange)
                        {
                            if (cond.Field == null || cond.ValueType == ResultType.Null || cond.ValueId == Guid.Empty)
                            {
                                PELDEBEXMessageBox.Show((IWin32Window)this, "A value is required.", "Incomplete Condition", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                        // Every other operator needs a Type other than Null, a field and a
                        // non-null Value. For example, a leaf with a field chosen but Value still
                        // null fails here.
                        if (cond.Operator != RelationalOperator.BetweenDateRange && (cond.Type == ResultType.Null || cond.Field == null || cond.Value == null))
                        {
                            PELDEBEXMessageBox.Show((IWin32Window)this, "A value is required.", "Incomplete Condition", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        // A string value that is empty or only whitespace, such as "  ", also
                        // fails. Non-string values skip this test, and date-range leaves reach it
                        // too.
                        string val = cond.Value as string;
                        if (val != null && string.IsNullOrWhiteSpace(val))
                        {
                            PELDEBEXMessageBox.Show((IWin32Window)this, "A value is required.", "Incomplete Condition", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    else
                    {
                        // Children are pushed in order and popped in reverse, so a group's last
                        // child is checked first. This changes only which incomplete leaf triggers
                        // the message.
                        foreach (Condition groupCondition in cond.GroupConditions)
                        {
                            stack.Push(groupCondition);
                        }
                    }
                }
            }
            // Reached only when every leaf of every tree passed. An empty condition list also
            // returns true.
            return true;
        }

        protected override void OnBound()
        {
            base.OnBound();
            // Runs after base.OnBound. The conditions go through the same
            // SearchUtils.FilterEmptyCondition call that Parse and ValidateConditions use on the
            // control's list.
            this.ctrlSearchAdvanced1.SetConditions(SearchUtils.FilterEmptyCondition(base.ViewModel.Entity.Conditions));
        }

        public override void Parse()
        {
            base.Parse();
            // Replaces the entity's whole Conditions list with the control's current one, so
            // conditions removed in the control are gone from the entity after parsing.
            base.ViewModel.Entity.Conditions = SearchUtils.FilterEmptyCondition(this.ctrlSearchAdvanced1.GetConditions());
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // The caption key "Saved Search" replaces the designer text "Name" on the label.
            this.lb_Name.Text = LanguageService.GetString("Saved Search");
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional call covers an unset components field, since nothing in this
            // class assigns it.
            if (disposing)
            {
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
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.txb_Name = new global::DevExpress.XtraEditors.TextEdit();
            this.lb_Name = new global::System.Windows.Forms.Label();
            this.ctrlSearchAdvanced1 = new global::PELDEBEX.Client.Search.Main.CtrlSearchAdvanced();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsEntity).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.txb_Name.Properties).BeginInit();
            ((global::System.Windows.Forms.Control)this).SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txb_Name, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lb_Name, 0, 0);
            this.tableLayoutPanel1.Location = new global::System.Drawing.Point(11, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new global::System.Drawing.Size(569, 31);
            this.tableLayoutPanel1.TabIndex = 56;
            // 
            // txb_Name
            // 
            this.txb_Name.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.txb_Name.Location = new global::System.Drawing.Point(47, 3);
            this.txb_Name.Name = "txb_Name";
            this.txb_Name.Size = new global::System.Drawing.Size(519, 20);
            this.txb_Name.TabIndex = 3;
            // 
            // lb_Name
            // 
            this.lb_Name.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.lb_Name.Location = new global::System.Drawing.Point(3, 0);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Size = new global::System.Drawing.Size(38, 31);
            this.lb_Name.TabIndex = 2;
            this.lb_Name.Text = "Name";
            this.lb_Name.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctrlSearchAdvanced1
            // 
            this.ctrlSearchAdvanced1.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.ctrlSearchAdvanced1.InstanceId = null;
            this.ctrlSearchAdvanced1.IsPrimary = false;
            this.ctrlSearchAdvanced1.Location = new global::System.Drawing.Point(11, 59);
            this.ctrlSearchAdvanced1.ModuleInfo = null;
            this.ctrlSearchAdvanced1.Name = "ctrlSearchAdvanced1";
            this.ctrlSearchAdvanced1.ParentModule = null;
            this.ctrlSearchAdvanced1.Size = new global::System.Drawing.Size(569, 521);
            this.ctrlSearchAdvanced1.TabIndex = 57;
            // 
            // CtrlSavedSearchDetails
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.Controls.Add(this.ctrlSearchAdvanced1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CtrlSavedSearchDetails";
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsViewModel).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_bdsEntity).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.txb_Name.Properties).EndInit();
            ((global::System.Windows.Forms.Control)this).ResumeLayout(false);
        }

        #endregion
    }
    public class CtrlSavedSearchDetailsBase : CtrlBindable<SavedSearchViewModel, SavedSearch>
    {
    }
}
